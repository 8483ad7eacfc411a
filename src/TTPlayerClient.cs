using UnityEngine;

/// <summary>
/// Player state lives in PlayerPrefs under "_player" plus a suffix. Getters write their default on
/// first read.
/// </summary>
public class TTPlayerClient {
	// Contructor del singleton
	public static TTPlayerClient shared = new TTPlayerClient();

	// Constante atada a la bridad del tablero
	private const int MaximumAmountOfMoney = 9999999;
	
	// Este string solo se usa para guardar y recuperar data del cliente
	private const string clientPrefix = "_player";
	// Keys
	private const string moneyKey = "_money";
	private const string fbIdKey = "_facebookId";
	private const string primaryWeaponKey = "_weapon_slot_0";
	private const string secondaryWeaponKey = "_weapon_slot_1";
	// Necesario para saber que arrancar cuando el usuario inicia el juego.
	private const string lastPlayedLevelKey = "_last_played_level";
	private const string scoreForLevelKey = "_score_for_level_";
	
	// Constructor por defecto
	private TTPlayerClient() {
		
	}

	public void IncreaseMoney(int amount){
		int increasedAmount = amount + this.playerMoney;
		// Keeps the balance within 0 to 9999999, so negative amounts spend money but never go
		// below zero.
		increasedAmount = Mathf.Min(increasedAmount, MaximumAmountOfMoney);
		increasedAmount = Mathf.Max(increasedAmount, 0);
		string key = "_player" + moneyKey;
		PlayerPrefs.SetInt(key, increasedAmount);
	}

	public void ChangeWeapon(bool isPrimary, TTWeaponIdentifier weaponId){
		string key = clientPrefix + (isPrimary ? primaryWeaponKey : secondaryWeaponKey);
		// Stores the enum's underlying value, which the index getters read back as a weapon slot
		// index.
		PlayerPrefs.SetInt(key, weaponId.GetHashCode());
	}

	public TabascoThiefWeaponBase playerPrimaryWeapon {
		get {
			return TTWeaponsClient.shared.GetStoredWeapon(this.playerPrimaryWeaponIndex);
		}
	}

	public int playerPrimaryWeaponIndex {
		get {
			string key = "_player" + primaryWeaponKey;
			// Inicializamos el valor del arma
			if (!PlayerPrefs.HasKey(key)) {
				// The primary slot defaults to weapon 0 and the secondary slot to weapon 1.
				PlayerPrefs.SetInt(key, 0);
			}
			return PlayerPrefs.GetInt(key);
		}
	}
	
	public TabascoThiefWeaponBase playerSecondaryWeapon {
		get {
			return TTWeaponsClient.shared.GetStoredWeapon(playerSecondaryWeaponIndex);
		}
	}

	public int playerSecondaryWeaponIndex {
		get {
			string key = "_player" + secondaryWeaponKey;
			// Inicializamos el valor del arma
			if (!PlayerPrefs.HasKey(key)) {
				PlayerPrefs.SetInt(key, 1);
			}
			return PlayerPrefs.GetInt(key);
		}
	}

	public int playerMoney {
		get {
			string key = "_player" + moneyKey;
			// Inicializamos el valor el valor del Dinero
			if (!PlayerPrefs.HasKey(key)) {
				System.DateTime limitDate = new System.DateTime(2018, 1, 30);
				System.DateTime today = System.DateTime.Now;
				// The first read seeds starting money: 500 before a fixed cutoff day, 100 from
				// then on.
				PlayerPrefs.SetInt(key, limitDate.Date > today.Date ? 500 : 100);
			}
			return PlayerPrefs.GetInt(key);
		}
	}

	/// <summary>
	/// True only on the very first read, because the read itself records the flag. Read it once and
	/// keep the result.
	/// </summary>
	public bool firstTime {
		get {
			string key = "_player" + "_firstTime";
			if (!PlayerPrefs.HasKey(key)) {
				PlayerPrefs.SetInt(key, 1);
				return true;
			}
			return false;
		}
	}

	public string playerFacebookId {
		get {
			string key = "_player" + fbIdKey;
			if (!PlayerPrefs.HasKey(key)) {
				PlayerPrefs.SetString(key, string.Empty);
			}
			return PlayerPrefs.GetString(key);
		}
	}
}
