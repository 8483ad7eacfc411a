/*
 * Purchase packages, each with an explicit non-sequential integer value; NoPackage is zero.
 */
using UnityEngine;

public enum TTIAPProduct{
	NoPackage = 0,
	LittlePackage = 50,
	MediumPackage = 120,
	BigPackage = 500,
	KingPackage = 1000,
	SpecialPackage = 90,
}
