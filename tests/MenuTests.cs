/*
 * Checks that a menu controller, stepped once past the promotion cutoff, shows no promotion image,
 * saves 1 under the promotion key and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void PastItsCutoffNoPromotionShowsAndTheFlagIsSaved () {
		var menu = Make("Menu", Vector3.zero, typeof(TTMenuController)).GetComponent<TTMenuController>();
		menu.promotionPrehab = Engine.MakePrefab(Make("Promotion", Vector3.zero, typeof(Image)));
		Engine.Step();
		Assert.Null(Object.FindObjectOfType<Image>());
		Assert.Equal(1, PlayerPrefs.GetInt("welcome_promotion_price"));
		Assert.False(menu);
	}
}
