using UnityEngine;

public struct TTLevelResult {
	public int score;
	public int stars;

	public TTLevelResult(int score, int stars){
		this.score = score;
		this.stars = stars;
	}

	/// <summary>
	/// -1 in both fields marks the absence of a result.
	/// </summary>
	public static TTLevelResult nullResult { get { return new TTLevelResult(-1, -1); } }
}

public class TTLevelsClient {
	
	// Contructor del singleton
	public static TTLevelsClient shared = new TTLevelsClient();

	// Este string solo se usa para guardar y recuperar data del cliente
	private const string clientPrefix = "_level_";
	
	// Constructor por defecto
	private TTLevelsClient (){

	}

	public bool levelCompleted(int levelId){
		// Buena forma de desbloquear el primer nivel
		if (levelId <= 0) {
			return true;
		}
		string key = clientPrefix + levelId;
		return PlayerPrefs.GetInt(key) > 0;
	}

	public void setScoreLevel(int levelId){
		string key = clientPrefix + levelId;
		// Any positive value marks the level completed.
		PlayerPrefs.SetInt(key, 7);
	}

	public int nextLevel {
		get {
			int nextLevelId = 1;
			// Returns the first level not completed; levels after a gap are never reached.
			for (; this.levelCompleted(nextLevelId); nextLevelId++) {}
			return nextLevelId;
		}
	}
}
