/*
 * Tests saved progress and the in-app store. The first test checks new-player defaults and pushes
 * money, levels, weapon choice and ammo past their limits. It then uses Engine.Reset to show that
 * the clamped values come back from PlayerPrefs. The second test records each purchase answer as
 * "paid value," text and compares the whole sequence.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class SavedTests : GameTest {
	/// <summary>
	/// Maps a slot index to its weapon identifier, then to the shared stored weapon object.
	/// </summary>
	private static TabascoThiefWeaponBase Weapon (int slot) {
		return TTWeaponsClient.shared.GetStoredWeapon(TTWeaponsClient.shared.getWeaponIdentifier(slot));
	}

	/// <summary>
	/// Ammo of the weapons in slots 0, 1 and 3, in that order.
	/// </summary>
	private static int[] Ammo () {
		return new[] { Weapon(0).weaponAmmo, Weapon(1).weaponAmmo, Weapon(3).weaponAmmo };
	}

	[Fact]
	public void ProgressIsKeptWithinItsLimitsAndSurvivesARestart () {
		var player = TTPlayerClient.shared;
		var levels = TTLevelsClient.shared;
		// Past the welcome cutoff date a new player starts with 100.
		Assert.Equal(100, player.playerMoney);
		Assert.True(player.firstTime);
		Assert.Equal(1, levels.nextLevel);
		Assert.True(levels.levelCompleted(0));
		Assert.Equal(new[] { 0, 1 }, new[] { player.playerPrimaryWeaponIndex, player.playerSecondaryWeaponIndex });
		Assert.Equal(new[] { 50, 10, 5 }, Ammo());
		Assert.Equal("", player.playerFacebookId);
		// 100 - 150 is clamped to 0.
		player.IncreaseMoney(-150);
		Assert.Equal(0, player.playerMoney);
		// 0 + 10000000 is clamped to the cap of 9999999 seen after the reset.
		player.IncreaseMoney(10000000);
		// Scoring levels 1 and 2 moves the next level to 3.
		levels.setScoreLevel(1);
		levels.setScoreLevel(2);
		// true sets the primary weapon (index 3 after reset), false the secondary (index 2).
		player.ChangeWeapon(true, TTWeaponIdentifier.TTWeaponIdentifierTabascoCanon);
		player.ChangeWeapon(false, TTWeaponIdentifier.TTWeaponIdentifierChillySword);
		// Ammo 50 + 2000 is capped at 999, 10 - 20 floors at 0, and 5 + 3 gives 8.
		Weapon(0).IncreaseUses(2000);
		Weapon(1).IncreaseUses(-20);
		Weapon(3).IncreaseUses(3);
		// Written straight into PlayerPrefs, so the Facebook id read after the reset comes from
		// storage.
		PlayerPrefs.SetString("_player_facebookId", "42");

		// Reset keeps PlayerPrefs, so every value asserted below is reloaded from storage.
		Engine.Reset();
		Assert.Equal(9999999, player.playerMoney);
		Assert.False(player.firstTime);
		Assert.Equal(3, levels.nextLevel);
		Assert.Equal(new[] { 3, 2 }, new[] { player.playerPrimaryWeaponIndex, player.playerSecondaryWeaponIndex });
		Assert.Same(Weapon(3), player.playerPrimaryWeapon);
		Assert.Equal(new[] { 999, 0, 8 }, Ammo());
		Assert.Equal("42", player.playerFacebookId);
	}

	[Fact]
	public void PackagesArePaidOnlyWhenTheStoreProcessesThem () {
		var store = TTIAPClient.shared;
		var answers = "";
		UnityEngine.Events.UnityAction<bool, int> answer = (paid, value) => answers += paid + " " + value + ",";
		// NoPackage has no product, and buying it answers unpaid with value 0.
		Assert.Null(store.GetProduct(TTIAPProduct.NoPackage));
		store.PurchaseProduct(TTIAPProduct.NoPackage, answer);
		foreach (var package in new[] { TTIAPProduct.LittlePackage, TTIAPProduct.MediumPackage, TTIAPProduct.BigPackage, TTIAPProduct.KingPackage, TTIAPProduct.SpecialPackage }) {
			// The billing stand-in declines; only a purchase the store processes pays.
			store.PurchaseProduct(package, answer);
			// Each package first answers "False 0" from the purchase call, then pays 50, 120, 500,
			// 1000 or 90 when processed.
			store.ProcessPurchase(new PurchaseEventArgs(store.GetProduct(package)));
		}
		Assert.Equal("False 0,False 0,True 50,False 0,True 120,False 0,True 500,False 0,True 1000,False 0,True 90,", answers);
	}
}
