/*
 * Instantiates the promotion prefab at start unless its PlayerPrefs key exists or a fixed cutoff
 * date has passed. Once no instance exists, even when none was made, Update sets the key and
 * removes this component.
 */
using UnityEngine;
using System;
using System.Globalization;

public class TTMenuController : MonoBehaviour {
	public GameObject promotionPrehab;
	private GameObject promotionInstance;
	private const string promotionTag = "welcome_promotion_price";

	private void Start(){
		if(!PlayerPrefs.HasKey(promotionTag) && DateTime.Now < DateTime.Parse("01/30/2018", CultureInfo.InvariantCulture) ){
			promotionInstance = Instantiate (promotionPrehab);
		}
	}

	private void Update(){
		if (promotionInstance == null) {
			PlayerPrefs.SetInt (promotionTag, 1);
			Destroy (this);
		}
	}
}
