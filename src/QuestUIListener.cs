/*
 * Runs a quest HUD panel and a matching quest-detail panel, both driven by the static index
 * ExperienceManager.currentQuest. Start finds the ReferenceScript, fills the sprite-name strings
 * and asks ExperienceManager to load the quest. It then hides objective slots 2 and 3 and the
 * special-quest panels, writes the quest number and reward text, and calls setUIComponents. That
 * method picks sprites and labels per quest index from the public per-animal count fields.
 * setCountsToDefaults rewrites the number and reward text and zeroes the counts. BlinkQuestPanel
 * starts a flag-driven alpha flash that LateUpdate and a chain of Invoke callbacks carry out.
 */
using UnityEngine;
using UnityEngine.UI;
public class QuestUIListener : MonoBehaviour {
	/// <summary>
	/// HUD objective slots; each image also carries the CanvasGroup whose alpha shows or hides that
	/// slot.
	/// </summary>
	public UnityEngine.UI.Image image_1, image_2, image_3;
	public UnityEngine.UI.Text lbl_1, lbl_2, lbl_3, lbl_reward;
	/// <summary>
	/// The qd-prefixed fields mirror the HUD fields on the quest-detail panel; in setUIComponents
	/// each HUD write is paired with a qd write.
	/// </summary>
	public UnityEngine.UI.Image qdimage_1, qdimage_2, qdimage_3;
	public UnityEngine.UI.Text qdlbl_1, qdlbl_2, qdlbl_3, qdlbl_reward;
	public UnityEngine.GameObject questDetail, panel_nextQuest;
	public UnityEngine.UI.Text lbl_nextQuest, lbl_questNumber, lbl_specialQuest;
	public UnityEngine.CanvasGroup panel_specialQuest;

	public UnityEngine.GameObject qdpanel_nextQuest;
	public UnityEngine.UI.Text qdlbl_nextQuest, qdlbl_questNumber, qdlbl_specialQuest;
	public UnityEngine.CanvasGroup qdpanel_specialQuest;
	/// <summary>
	/// Fetched in Start from the image objects; if an image has no CanvasGroup, GetComponent
	/// returns null and the alpha assignments that follow throw.
	/// </summary>
	private CanvasGroup panel_1, panel_2, panel_3;
	private CanvasGroup qdpanel_1, qdpanel_2, qdpanel_3;
	/// <summary>
	/// Sprite lookup names passed to references.GetSprite, assigned in getspritetextures; some
	/// differ from the field name, e.g. hare is "rabbit", rat is "mouse" and wildcat is "cat".
	/// </summary>
	private string lion, lioness, bear, buffalo, zebra, rhino, elephant, fox, wildcat, deer, snake, wolf, stag, sheep, goat, hare, rat, compsognathus, diplodocus, parasaurolophus, sabertooth, stegosaurus, velociraptor;

	/// <summary>
	/// Kill counters shown as "count / 1"; setUIComponents reads them only when it runs, so
	/// changing a count does not refresh the labels by itself.
	/// </summary>
	public int ratCount, hareCount, compsognathusCount, diplodocusCount, parasaurolophusCount, sabertoothCount, stegosaurusCount, velociraptorCount, anacondaCount, wildCatCount, foxCount, deerCount, wolfCount, stagCount, sheepCount, goatCount, lionCount, lionessCount, bearCount, zebraCount, buffaloCount, rhinoCount, elephantCount, carrionCount, beehiveCount;
	/// <summary>
	/// isBlink marks an active blink session, fadeHealth a dim phase already in progress, stopBlink
	/// that the 5-second stop is already scheduled.
	/// </summary>
	private bool isBlink = false, fadeHealth = false, stopBlink = false;
	private ReferenceScript references;
	// Use this for initialization
	void Start () {
		// Needs an object tagged "Referrer" with a ReferenceScript; if none exists FindWithTag
		// returns null and this line throws a NullReferenceException.
		references = GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ();
		isBlink = false;
		fadeHealth = false;
		stopBlink = false;
		// Must run before setUIComponents, which passes these strings to GetSprite; unset they are
		// null.
		getspritetextures ();
		// Called before currentQuest is read below, so the labels and sprites use whatever quest
		// index is current after loading.
		GameObject.FindWithTag ("Manager").GetComponent<ExperienceManager> ().loadQuest ();
		panel_1 = image_1.GetComponent<CanvasGroup> ();
		panel_2 = image_2.GetComponent<CanvasGroup> ();
		panel_3 = image_3.GetComponent<CanvasGroup> ();
		// Only slot 1 starts visible; setUIComponents raises slot 2's alpha for quests with two
		// objectives.
		panel_2.alpha = 0;
		panel_3.alpha = 0;
		panel_specialQuest.alpha = 0;

		qdpanel_1 = qdimage_1.GetComponent<CanvasGroup> ();
		qdpanel_2 = qdimage_2.GetComponent<CanvasGroup> ();
		qdpanel_3 = qdimage_3.GetComponent<CanvasGroup> ();
		qdpanel_2.alpha = 0;
		qdpanel_3.alpha = 0;
		qdpanel_specialQuest.alpha = 0;

		// currentQuest is zero-based and the label one-based: index 4 shows "Quest: 5 / " followed
		// by Constants.totalQuests.
		int questnumber = ExperienceManager.currentQuest + 1;

		lbl_questNumber.GetComponent<Text> ().text = "Quest: " + questnumber + " / " + Constants.totalQuests;
		qdlbl_questNumber.GetComponent<Text> ().text = "Quest: " + questnumber + " / " + Constants.totalQuests;

		// Rewards grow linearly with the index: XP is 10 × (i + 1) and coins are 25 + 25 × i. For
		// i = 3 that gives 40 XP and 100 coins.
		int xprewards = 10 * (ExperienceManager.currentQuest + 1);
		lbl_reward.GetComponent<Text> ().text = "Reward:  " + xprewards + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)).ToString() + " coins";
		qdlbl_reward.GetComponent<Text> ().text = "Reward:  " + xprewards + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)).ToString() + " coins";
		setUIComponents ();
	}

	void getspritetextures(){
		lion = "lion";
		lioness = "lioness";
		bear = "bear";
		buffalo = "buffalo";
		zebra = "zebra";
		rhino = "Rhino";
		elephant = "elephant";
		fox = "fox";
		wildcat = "cat";
		deer = "deer";
		snake = "snake";
		wolf = "wolf";
		goat = "goat";
		stag = "stag";
		hare = "rabbit";
		rat = "mouse";
		sheep = "sheep";
		diplodocus = "diplodocus";
		parasaurolophus = "parasaurolophus";
		sabertooth = "sabertooth";
		stegosaurus = "stegosaurus";
		velociraptor = "velociraptor";
		compsognathus = "compsognathus";
	}

	// Update is called once per frame
	void LateUpdate () {
		// After BlinkQuestPanel, the first frame schedules StopBlinking for 5 s, dims to 0.5 and
		// schedules ResetFadeHealth 0.5 s later. That restores full alpha and schedules
		// SetFadeHealth after another 0.5 s, which clears fadeHealth so the next frame dims again.
		// The result is a one-second cycle for about 5 seconds. The flags keep each Invoke from
		// being re-queued every frame.
		if (isBlink) {
			if (!stopBlink) {
				Invoke ("StopBlinking", 5);
				stopBlink = true;
			}
			if (!fadeHealth) {
				GetComponent<CanvasGroup> ().alpha = 0.5f;
				fadeHealth = true;
				Invoke ("ResetFadeHealth", 0.5f);
			}
		}
	}
	/// <summary>
	/// Still runs if StopBlinking fired during a dim phase, so blinking always ends at full alpha;
	/// SetFadeHealth then clears the flag, but nothing dims again because isBlink is false.
	/// </summary>
	void ResetFadeHealth(){
		GetComponent<CanvasGroup> ().alpha = 1;
		Invoke ("SetFadeHealth", 0.5f);
	}
	void SetFadeHealth(){
		fadeHealth = false;
	}
	/// <summary>
	/// Clears both flags so a later BlinkQuestPanel starts a fresh 5-second session.
	/// </summary>
	void StopBlinking(){
		isBlink = false;
		stopBlink = false;
	}
	public void setUIComponents(){

		// Handles indices 0–19; any other index matches no case and leaves the panels as they
		// were. Cases that don't touch slot 2 keep its previous alpha, so cases 4 and 7 hide it
		// explicitly after the two-objective quests 3 and 6.
		switch (ExperienceManager.currentQuest) {
		case 0:
			// Only quest 0 opens the detail panel automatically.
			ShowDescriptionPanel ();
			image_1.sprite = references.GetSprite (compsognathus);
			// With compsognathusCount at 0 the label reads "0 / 1".
			lbl_1.GetComponent<Text> ().text = (compsognathusCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (compsognathus);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Compsognathus";
			break;
		case 1:
			image_1.sprite = references.GetSprite (bear);
			lbl_1.GetComponent<Text> ().text = (bearCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (bear);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Bear";
			break;
		case 2:
			image_1.sprite = references.GetSprite (diplodocus);
			lbl_1.GetComponent<Text> ().text = (diplodocusCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (diplodocus);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Diplodocus";
			break;
		case 3:
			image_1.sprite = references.GetSprite (bear);
			lbl_1.GetComponent<Text> ().text = (bearCount).ToString() + " / 1";
			// Two-objective quest: slot 2 is revealed on both the HUD and the detail panel, and
			// case 4 hides it again.
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (diplodocus);
			lbl_2.GetComponent<Text> ().text = (diplodocusCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (bear);
			qdlbl_1.GetComponent<Text> ().text = "Hunt a Bear";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (diplodocus);
			qdlbl_2.GetComponent<Text> ().text = "Kill a Diplodocus";
			break;
		case 4:
			image_1.sprite = references.GetSprite (wolf);
			lbl_1.GetComponent<Text> ().text = (wolfCount).ToString() + " / 1";
			panel_2.alpha = 0;
			qdpanel_2.alpha = 0;

			qdimage_1.sprite = references.GetSprite (wolf);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Wolf";
			break;
		case 5:
			image_1.sprite = references.GetSprite (elephant);
			lbl_1.GetComponent<Text> ().text = (elephantCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (elephant);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Elephant";
			break;
		case 6:
			image_1.sprite = references.GetSprite (compsognathus);
			lbl_1.GetComponent<Text> ().text = (compsognathusCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (buffalo);
			lbl_2.GetComponent<Text> ().text = (buffaloCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (compsognathus);
			qdlbl_1.GetComponent<Text> ().text = "Hunt a Compsognathus";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (buffalo);
			qdlbl_2.GetComponent<Text> ().text = "Kill a Buffalo";
			break;
		case 7:
			image_1.sprite = references.GetSprite (zebra);
			lbl_1.GetComponent<Text> ().text = (zebraCount).ToString() + " / 1";
			panel_2.alpha = 0;
			qdpanel_2.alpha = 0;
			qdimage_1.sprite = references.GetSprite (zebra);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Zebra";
			break;
		case 8:
			image_1.sprite = references.GetSprite (sabertooth);
			lbl_1.GetComponent<Text> ().text = (sabertoothCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (sabertooth);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Sabertooth";
			break;
		case 9:
			image_1.sprite = references.GetSprite (rhino);
			lbl_1.GetComponent<Text> ().text = (rhinoCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (rhino);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Rhino";
			break;
		case 10:
			image_1.sprite = references.GetSprite (stegosaurus);
			lbl_1.GetComponent<Text> ().text = (stegosaurusCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (stegosaurus);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Stegosaurus";
			break;
		case 11:
			image_1.sprite = references.GetSprite (diplodocus);
			lbl_1.GetComponent<Text> ().text = (diplodocusCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (diplodocus);
			qdlbl_1.GetComponent<Text> ().text = "Kill one Diplodocus";
			break;
		case 12:
			image_1.sprite = references.GetSprite (stegosaurus);
			lbl_1.GetComponent<Text> ().text = (stegosaurusCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (wolf);
			lbl_2.GetComponent<Text> ().text = (wolfCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (stegosaurus);
			qdlbl_1.GetComponent<Text> ().text = "Hunt a Stegosaurus";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (wolf);
			qdlbl_2.GetComponent<Text> ().text = "Kill a Wolf";
			break;
		case 13:
			image_1.sprite = references.GetSprite (velociraptor);
			lbl_1.GetComponent<Text> ().text = (velociraptorCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (wolf);
			lbl_2.GetComponent<Text> ().text = (wolfCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (velociraptor);
			qdlbl_1.GetComponent<Text> ().text = "Hunt a Velociraptor";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (wolf);
			qdlbl_2.GetComponent<Text> ().text = "Kill a Wolf";
			break;
		case 14:
			image_1.sprite = references.GetSprite (parasaurolophus);
			lbl_1.GetComponent<Text> ().text = (parasaurolophusCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (stag);
			lbl_2.GetComponent<Text> ().text = (stagCount).ToString() + " / 1";
			qdimage_1.sprite = references.GetSprite (parasaurolophus);
			qdlbl_1.GetComponent<Text> ().text = "Hunt a Parasaurolophus";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (stag);
			qdlbl_2.GetComponent<Text> ().text = "Kill a Stag";
			break;
		case 15:
			// Cases 15–19 also set slot 1's alpha to 1 on both panels explicitly.
			panel_1.alpha = 1;
			image_1.sprite = references.GetSprite (wolf);
			lbl_1.GetComponent<Text> ().text = (wolfCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (parasaurolophus);
			lbl_2.GetComponent<Text> ().text = (parasaurolophusCount).ToString() + " / 1";
			qdpanel_1.alpha = 1;
			qdimage_1.sprite = references.GetSprite (wolf);
			qdlbl_1.GetComponent<Text> ().text = "kill Wolf";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (parasaurolophus);
			qdlbl_2.GetComponent<Text> ().text = "Hunt a Parasaurolophus";
			break;
		case 16:
			panel_1.alpha = 1;
			image_1.sprite = references.GetSprite (velociraptor);
			lbl_1.GetComponent<Text> ().text = (velociraptorCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (stegosaurus);
			lbl_2.GetComponent<Text> ().text = (stegosaurusCount).ToString() + " / 1";
			qdpanel_1.alpha = 1;
			qdimage_1.sprite = references.GetSprite (velociraptor);
			qdlbl_1.GetComponent<Text> ().text = "Kill Velociraptor";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (stegosaurus);
			qdlbl_2.GetComponent<Text> ().text = "Hunt a Stegosaurus";
			break;
		case 17:
			panel_1.alpha = 1;
			image_1.sprite = references.GetSprite (wolf);
			lbl_1.GetComponent<Text> ().text = (wolfCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (sabertooth);
			lbl_2.GetComponent<Text> ().text = (sabertoothCount).ToString() + " / 1";
			qdpanel_1.alpha = 1;
			qdimage_1.sprite = references.GetSprite (wolf);
			qdlbl_1.GetComponent<Text> ().text = "Kill Wolf";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (sabertooth);
			qdlbl_2.GetComponent<Text> ().text = "Hunt a Sabertooth";
			break;
		case 18:
			panel_1.alpha = 1;
			image_1.sprite = references.GetSprite (parasaurolophus);
			lbl_1.GetComponent<Text> ().text = (parasaurolophusCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (sabertooth);
			lbl_2.GetComponent<Text> ().text = (sabertoothCount).ToString() + " / 1";
			qdpanel_1.alpha = 1;
			qdimage_1.sprite = references.GetSprite (parasaurolophus);
			qdlbl_1.GetComponent<Text> ().text = "Kill Parasaurolophus";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (sabertooth);
			qdlbl_2.GetComponent<Text> ().text = "Hunt a Sabertooth";
			break;
		case 19:
			panel_1.alpha = 1;
			image_1.sprite = references.GetSprite (velociraptor);
			lbl_1.GetComponent<Text> ().text = (velociraptorCount).ToString() + " / 1";
			panel_2.alpha = 1;
			image_2.sprite = references.GetSprite (bear);
			lbl_2.GetComponent<Text> ().text = (bearCount).ToString() + " / 1";
			qdpanel_1.alpha = 1;
			qdimage_1.sprite = references.GetSprite (velociraptor);
			qdlbl_1.GetComponent<Text> ().text = "Kill Velociraptor";
			qdpanel_2.alpha = 1;
			qdimage_2.sprite = references.GetSprite (bear);
			qdlbl_2.GetComponent<Text> ().text = "Hunt a Bear";
			break;
		}
	}

	public void ShowDescriptionPanel(){
		// Visibility is driven by the Animator bool "goHide": false here, true in
		// HideDescriptionPanel. The Animator on questDetail must define that parameter.
		questDetail.GetComponent<Animator> ().SetBool ("goHide", false);
	}
	public void HideDescriptionPanel(){
		questDetail.GetComponent<Animator> ().SetBool ("goHide", true);
	}
	public void BlinkQuestPanel(){
		// Calls made while a blink is running change nothing and do not extend the 5 seconds.
		if (!isBlink) {
			isBlink = true;
		}
	}
	/// <summary>
	/// Rewrites the number and reward text from the current index as Start does, and zeroes the
	/// counters so the next quest starts at "0 / 1". It does not call setUIComponents, so the
	/// objective labels keep their old text until that method runs.
	/// </summary>
	public void setCountsToDefaults(){
		int xprewards = 10 * (ExperienceManager.currentQuest + 1);
		lbl_reward.GetComponent<Text> ().text = "Reward:  " + xprewards + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)).ToString() + " coins";
		qdlbl_reward.GetComponent<Text> ().text = "Reward:  " + xprewards + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)).ToString() + " coins";

		int questnumber = ExperienceManager.currentQuest + 1;
		lbl_questNumber.GetComponent<Text> ().text = "Quest: " + questnumber + " / " + Constants.totalQuests;
		qdlbl_questNumber.GetComponent<Text> ().text = "Quest: " + questnumber + " / " + Constants.totalQuests;
		ratCount = 0;
		hareCount = 0;
		compsognathusCount = 0;
		diplodocusCount = 0;
		parasaurolophusCount = 0;
		sabertoothCount = 0;
		stegosaurusCount = 0;
		velociraptorCount = 0;
		wildCatCount = 0;
		foxCount = 0;
		deerCount = 0;
		wolfCount = 0;
		stagCount = 0;
		sheepCount = 0;
		goatCount = 0;
		lionCount = 0;
		bearCount = 0;
		zebraCount = 0;
		buffaloCount = 0;
		carrionCount = 0;
		beehiveCount = 0;
		lionessCount = 0;
		rhinoCount = 0;
		elephantCount = 0;
		// Also resets the shared Constants.isDiggingDone flag alongside the counters.
		Constants.isDiggingDone = false;
		// Schedules ResetText for 5 seconds later; its body is empty, so the call has no effect.
		Invoke ("ResetText", 5);
	}

	void ResetText(){
	}
}
