/*
 * Checks the store menu. OpenStore sets the static coins and ads flag before building the scene,
 * so the store's first frame shows them. AppStore answers unpaid unless a test approves a purchase
 * before clicking.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreMenuTests {
	const string Offer = "sprite_PurchaseAddRemove";

	void OpenStore (int coins, bool isIgnoreAds) {
		UserPrefs.totalCoins = coins;
		UserPrefs.isIgnoreAds = isIgnoreAds;
		Program.BuildScene ();
		PlayerLoop.RunFrame (0.25f);
	}

	string CoinsLabel () {
		return GameObject.FindWithTag ("lbl_CoinsStoreMenu").GetComponent<Text> ().text;
	}

	[Fact]
	public void OpeningShowsTheCoinsAndHidesTheOfferWhenAdsAreRemoved () {
		OpenStore (700, true);
		Assert.Equal ("700", CoinsLabel ());
		// With ads already removed, the offer is expected gone, so FindWithTag, which sees only
		// active objects in the scene, gives null.
		Assert.Null (GameObject.FindWithTag (Offer));
	}

	[Fact]
	public void UnpaidPackLeavesTheCoinsAfterTheClickSound () {
		OpenStore (700, false);
		GameObject.Find ("btn_Package1").SendMessage ("BtnOnClick");
		Assert.True (GameManager.Instance.buttonClickSound.isPlaying);
		// Without approval Buy returns false, so the coins stay at 700 while the click sound still
		// plays.
		Assert.Equal (700, UserPrefs.totalCoins);
		Assert.Equal ("700", CoinsLabel ());
	}

	[Theory]
	[InlineData ("btn_Package1", 2500)]
	[InlineData ("btn_Package2", 8000)]
	[InlineData ("btn_Package3", 11000)]
	[InlineData ("btn_Package4", 23500)]
	[InlineData ("btn_Package5", 40000)]
	public void PaidPackAddsItsCoins (string button, int coins) {
		OpenStore (700, false);
		// Approval covers one purchase only, since Buy removes the id. For package 1 with 700
		// coins, the test expects 700 + 2500 = 3200.
		AppStore.Approve ("com.brilaro.dino.coins" + coins);
		GameObject.Find (button).SendMessage ("BtnOnClick");
		Assert.Equal (700 + coins, UserPrefs.totalCoins);
		Assert.Equal ((700 + coins).ToString (), CoinsLabel ());
	}

	[Theory]
	[InlineData ("removAds")]
	[InlineData ("btn_Store")]
	public void RemoveAdsOnlyWhenPaid (string button) {
		OpenStore (700, false);
		// Unapproved, the first click is expected to change neither the flag nor the offer.
		GameObject.Find (button).SendMessage ("BtnOnClick");
		Assert.False (UserPrefs.isIgnoreAds);
		Assert.NotNull (GameObject.FindWithTag (Offer));

		AppStore.Approve ("");
		GameObject.Find (button).SendMessage ("BtnOnClick");
		Assert.True (UserPrefs.isIgnoreAds);
		Assert.Null (GameObject.FindWithTag (Offer));
	}

	[Theory]
	[InlineData (GameManager.GameState.GAMEPLAY, true)]
	[InlineData (GameManager.GameState.CRASHED, false)]
	[InlineData (GameManager.GameState.TIMEOVER, false)]
	public void BackClosesTheStoreAndRestoresThePreviousState (GameManager.GameState previous, bool showsMainMenu) {
		OpenStore (700, false);
		GameManager gameManager = GameManager.Instance;
		// The two changes leave previous equal to the given state and current at GAMEPLAY. Back is
		// expected to restore previous, and to show the main menu only when that state was
		// GAMEPLAY.
		gameManager.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, previous);
		gameManager.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
		GameObject.Find ("btn_Back").SendMessage ("BtnOnClick");
		Assert.Null (GameObject.FindWithTag ("StoreMenu"));
		Assert.Equal (previous, gameManager.currentGameState);
		Assert.Equal (showsMainMenu, MenuManager.Instance.mainMenu.activeSelf);
	}
}
