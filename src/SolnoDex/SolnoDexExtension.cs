/*
 * Extends Unity Bounds with a helper that returns the 2D centre of the overlap of two boxes by
 * averaging their inner edges on each axis.
 */
using UnityEngine;

namespace SolnoDex
{
	public static class SolnoDexExtension
	{
		public static Vector2 IntersectPoint(this Bounds a, Bounds b)
		{
			// The smaller of the two max x values and the larger of the two min x values are the
			// overlap's edges, e.g. a spanning x 0..4 and b spanning x 2..6 give 4 and 2, so the
			// result x is 3; z is ignored.
			float left = Mathf.Min(a.max.x,b.max.x);
			float right = Mathf.Max(a.min.x,b.min.x);
			float top = Mathf.Min(a.max.y,b.max.y);
			float bottom = Mathf.Max(a.min.y,b.min.y);
			return (new Vector2(left + right, top + bottom))/2;
		}
	}
}
