/*
 * Checks the challenge prompt and the settings button. Each test builds the example scene and runs
 * one frame. It then sets the state to TIMEOVER, so that a GAMEPLAY state afterwards shows that a
 * button changed it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeAndSubMenuTests {
	GameManager StartLevel () {
		Program.BuildScene ();
		PlayerLoop.RunFrame (0.25f);
		GameManager gameManager = GameManager.Instance;
		gameManager.currentGameState = GameManager.GameState.TIMEOVER;
		return gameManager;
	}

	[Fact]
	public void PromptOffersTheLevelTimeLessTwentySeconds () {
		StartLevel ();
		// Episode 1, level 1 gives 90 seconds; the prompt is expected to offer 90 less 20, which
		// is 70.
		Assert.Equal ("Complete this levele in 70 seconds without any fault to earn bonus points.", GameObject.Find ("ChallengeText").GetComponent<Text> ().text);
	}

	[Fact]
	public void AcceptTakesTwentySecondsAndStartsTheChallenge () {
		GameManager gameManager = StartLevel ();
		// ChallengeState is static and outlives the scene, so each test sets it first.
		Constants.ChallengeState = false;
		GameObject.Find ("AcceptBtn").SendMessage ("OnClick");
		Assert.Equal (70, gameManager.timeLeft);
		Assert.True (Constants.ChallengeState);
		Assert.Null (GameObject.FindWithTag ("Tutorial"));
		Assert.True (gameManager.buttonClickSound.isPlaying);
		Assert.Equal (GameManager.GameState.GAMEPLAY, gameManager.currentGameState);
	}

	[Theory]
	[InlineData ("CloseBtn")]
	[InlineData ("RejectBtn")]
	public void CloseAndRejectDismissWithoutChallenge (string button) {
		GameManager gameManager = StartLevel ();
		Constants.ChallengeState = true;
		// A listener on an object not named as one of the three buttons is expected to leave the
		// prompt and the state alone.
		new GameObject ("OtherBtn").AddComponent<TotorialListener> ().gameObject.SendMessage ("OnClick");
		Assert.NotNull (GameObject.FindWithTag ("Tutorial"));
		Assert.Equal (GameManager.GameState.TIMEOVER, gameManager.currentGameState);

		GameObject.Find (button).SendMessage ("OnClick");
		Assert.Null (GameObject.FindWithTag ("Tutorial"));
		Assert.Equal (GameManager.GameState.GAMEPLAY, gameManager.currentGameState);
		Assert.False (Constants.ChallengeState);
		// Without the challenge, timeLeft stays at the level's 90.
		Assert.Equal (90, gameManager.timeLeft);
	}

	[Fact]
	public void SubMenuClickOpensThenCloses () {
		StartLevel ();
		OnClickHandlerScript handler = GameObject.Find ("btn_Settings").GetComponent<OnClickHandlerScript> ();
		handler.OnClick (Program.subMenu);
		Assert.True (Program.subMenu.activeSelf);
		Assert.True (GameManager.Instance.buttonClickSound.isPlaying);
		handler.OnClick (Program.subMenu);
		Assert.False (Program.subMenu.activeSelf);
	}
}
