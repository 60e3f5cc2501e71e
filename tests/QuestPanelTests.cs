/*
 * Checks the quest panel and its detail view. Each test stores a zero-based quest index in
 * PlayerPrefs, builds the scene and runs one frame. It then reads labels, sprite names,
 * CanvasGroup alphas and the Animator's goHide flag.
 */
using UnityEngine;
using Xunit;

// The stand-in's scene is global, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class QuestPanelTests {
	QuestUIListener StartQuest (int quest) {
		PlayerPrefs.SetInt ("currentQuest", quest);
		Program.BuildScene ();
		PlayerLoop.RunFrame (0.25f);
		return Program.questUI;
	}

	[Fact]
	public void ShowsTheLoadedQuest () {
		QuestUIListener questUI = StartQuest (3);
		// Quest index 3 shows as number 4 of totalQuests, which is 20.
		Assert.Equal ("Quest: 4 / 20", questUI.lbl_questNumber.text);
		Assert.Equal ("Reward:  40 XP \nCoins:  100 coins", questUI.qdlbl_reward.text);
		Assert.Equal ("bear", questUI.image_1.sprite.name);
		Assert.Equal ("diplodocus", questUI.qdimage_2.sprite.name);
		Assert.Equal ("0 / 1", questUI.lbl_2.text);
		Assert.Equal ("Kill a Diplodocus", questUI.qdlbl_2.text);
		Assert.Equal (1, questUI.image_2.GetComponent<CanvasGroup> ().alpha);

		// Setting currentQuest and calling setUIComponents redraws without a new frame. Quest 4
		// expects its second slots hidden, with alpha 0.
		ExperienceManager.currentQuest = 4;
		questUI.setUIComponents ();
		Assert.Equal ("wolf", questUI.image_1.sprite.name);
		Assert.Equal (0, questUI.image_2.GetComponent<CanvasGroup> ().alpha);
		Assert.Equal (0, questUI.qdimage_2.GetComponent<CanvasGroup> ().alpha);
	}

	[Fact]
	public void FirstQuestOpensTheDetailViewAndButtonsCloseAndOpenIt () {
		Animator detail = StartQuest (0).questDetail.GetComponent<Animator> ();
		Assert.False (detail.GetBool ("goHide"));
		Program.questUI.HideDescriptionPanel ();
		Assert.True (detail.GetBool ("goHide"));
		Program.questUI.ShowDescriptionPanel ();
		Assert.False (detail.GetBool ("goHide"));
	}

	[Fact]
	public void BlinkDimsThePanelEachSecondForFiveSeconds () {
		CanvasGroup panel = StartQuest (1).GetComponent<CanvasGroup> ();
		Program.questUI.BlinkQuestPanel ();
		string alphas = "";
		// 32 frames of 0.25 s cover 8 seconds. The expected string has an h (alpha 0.5) every
		// fourth frame, once a second for five seconds, and stays at 1 after that.
		for (int frame = 0; frame < 32; frame++) {
			PlayerLoop.RunFrame (0.25f);
			alphas += panel.alpha == 1 ? "1" : panel.alpha == 0.5f ? "h" : "?";
		}
		Assert.Equal ("h111h111h111h111h111111111111111", alphas);
	}

	[Fact]
	public void NextQuestZeroesCountsAndShowsItsNumberAndReward () {
		QuestUIListener questUI = StartQuest (3);
		questUI.bearCount = 1;
		questUI.diplodocusCount = 1;
		// Set true so that the test shows setCountsToDefaults clearing this static flag.
		Constants.isDiggingDone = true;
		ExperienceManager.currentQuest = 4;
		questUI.setCountsToDefaults ();
		Assert.Equal (0, questUI.bearCount);
		Assert.Equal (0, questUI.diplodocusCount);
		Assert.False (Constants.isDiggingDone);
		Assert.Equal ("Quest: 5 / 20", questUI.qdlbl_questNumber.text);
		// Quest index 4 expects 50 XP and 125 coins, against 40 and 100 for index 3.
		Assert.Equal ("Reward:  50 XP \nCoins:  125 coins", questUI.lbl_reward.text);
	}
}
