/// <summary>
/// Story sequences numbered 0 to 11 in order: the introduction, then the DojoYo scenes, then the
/// JalapenoRestaurant scenes.
/// </summary>
public enum TTStorieIdentifier {
	Introduction = 0,
	DojoYo_Introduction = 1,
	DojoYo_Introduction2 = 2,
	DojoYo_Fight_Intro = 3,
	DojoYo_Fight_FirstStage = 4,
	DojoYo_Fight_SecondStage = 5,
	DojoYo_Fight_End = 6,
	JalapenoRestaurant_Arrival = 7,
	JalapenoRestaurant_SecondLevel = 8,
	JalapenoRestaurant_FinalDoor = 9,
	JalapenoRestaurant_Mariachi = 10,
	JalapenoRestaurant_End = 11,
}
