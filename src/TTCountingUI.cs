/*
 * Counts a Text label from initialValue up to finalValue by linear interpolation, one step per
 * frame, and sets completed once the count has run its full length.
 */
using UnityEngine;
using UnityEngine.UI;

public class TTCountingUI : MonoBehaviour {

	public int initialValue;
	public int finalValue = 100;
	public float timeInSeconds;
	public bool completed;

	public float currentValue;

	private float currentTimeInTicks;
	private float finalTimeInTicks;
	private Text countingtText;


	// Use this for initialization
	void Start () {
		countingtText = this.GetComponent<Text>();
		// Duration is counted in frames, not seconds: timeInSeconds 2 gives 120 frames, which
		// lasts two seconds only at 60 frames per second.
		this.finalTimeInTicks = 60f*this.timeInSeconds;
	}
	
	// Update is called once per frame
	void Update () {
		this.currentTimeInTicks++;
		if (this.currentTimeInTicks > finalTimeInTicks){
			this.completed = true;
			return;
		}
		float percent = this.currentTimeInTicks/this.finalTimeInTicks;
		this.SetText(percent*this.finalValue + (1f-percent)*this.initialValue);
	}

	private void SetText(float value)
	{
		this.currentValue = value;
		this.countingtText.text = string.Empty+(int)value;
	}
}
