/*
 * Sets up a scene for the game's scripts on the stub engine, runs one frame, then clicks through
 * the store, the challenge prompt and the settings button as a player would, printing the labels.
 * BuildScene is also what the tests call, and they read the built objects back through the static
 * questUI and subMenu fields. BuildScene only creates objects. Their scripts' Start methods run on
 * the first PlayerLoop.RunFrame, so anything those scripts read, such as PlayerPrefs or UserPrefs,
 * has to be set before that frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the Unity scene and player would do: builds the objects that the scripts find by tag
/// or by field, runs frames, clicks where a player would and prints what the labels show.
/// </summary>
public class Program {
	/// <summary>
	/// Replaced by every BuildScene call; tests read the quest panel's listener through it.
	/// </summary>
	public static QuestUIListener questUI;
	/// <summary>
	/// The hidden settings menu passed to OnClickHandlerScript.OnClick; the tests expect each call
	/// to toggle it.
	/// </summary>
	public static GameObject subMenu;

	// Builds the scene from empty; its scripts start on the first frame.
	public static void BuildScene () {
		// Clearing comes first because Find and FindWithTag return the first active match in scene
		// order. Objects or pending Invoke calls left from an earlier build would otherwise be
		// found ahead of the new ones.
		PlayerLoop.Clear ();
		Add<ExperienceManager> ("Manager", null).gameObject.tag = "Manager";
		ReferenceScript references = Add<ReferenceScript> ("Referrer", null);
		references.gameObject.tag = "Referrer";
		// GetSprite compares names exactly, so each key matches only a sprite of the same spelling
		// and case, such as "Rhino".
		string[] keys = "lion lioness bear buffalo zebra Rhino elephant fox cat deer snake wolf goat stag rabbit mouse sheep diplodocus parasaurolophus sabertooth stegosaurus velociraptor compsognathus".Split (' ');
		references.sprites = Array.ConvertAll (keys, key => new Sprite { name = key });

		questUI = Add<QuestUIListener> ("QuestPanel", null);
		GameObject panel = questUI.gameObject;
		// The panel's own CanvasGroup is what the blink test reads: alpha 1 when lit, 0.5 when
		// dimmed.
		panel.AddComponent<CanvasGroup> ();
		questUI.image_1 = Slot ("image_1", panel);
		questUI.image_2 = Slot ("image_2", panel);
		questUI.image_3 = Slot ("image_3", panel);
		questUI.lbl_1 = Add<Text> ("lbl_1", panel);
		questUI.lbl_2 = Add<Text> ("lbl_2", panel);
		questUI.lbl_reward = Add<Text> ("lbl_reward", panel);
		questUI.lbl_questNumber = Add<Text> ("lbl_questNumber", panel);
		questUI.panel_specialQuest = Add<CanvasGroup> ("panel_specialQuest", panel);
		// The detail view starts hidden; its Animator's "goHide" shows or hides it.
		Animator animator = Add<Animator> ("QuestDetail", null);
		// Starts hidden; the tests expect quest 0 to clear goHide on the first frame.
		animator.SetBool ("goHide", true);
		// The chained assignment stores the detail object both in the listener and in the local
		// used to parent its slots.
		GameObject detail = questUI.questDetail = animator.gameObject;
		questUI.qdimage_1 = Slot ("qdimage_1", detail);
		questUI.qdimage_2 = Slot ("qdimage_2", detail);
		questUI.qdimage_3 = Slot ("qdimage_3", detail);
		questUI.qdlbl_1 = Add<Text> ("qdlbl_1", detail);
		questUI.qdlbl_2 = Add<Text> ("qdlbl_2", detail);
		questUI.qdlbl_reward = Add<Text> ("qdlbl_reward", detail);
		questUI.qdlbl_questNumber = Add<Text> ("qdlbl_questNumber", detail);
		questUI.qdpanel_specialQuest = Add<CanvasGroup> ("qdpanel_specialQuest", detail);

		GameManager gameManager = Add<GameManager> ("GameManager", null);
		// ChangeState(SoundState) calls Play on this field, so it has to be set or every click
		// sound throws NullReferenceException.
		gameManager.buttonClickSound = gameManager.gameObject.AddComponent<AudioSource> ();
		MenuManager menuManager = Add<MenuManager> ("MenuManager", null);
		menuManager.mainMenu = new GameObject ("MainMenu");
		// Starts hidden; the Back tests expect it shown only when the state to restore is
		// GAMEPLAY.
		menuManager.mainMenu.SetActive (false);

		GameObject store = new GameObject ("StoreMenu") { tag = "StoreMenu" };
		Add<Text> ("lbl_CoinsStoreMenu", store).gameObject.tag = "lbl_CoinsStoreMenu";
		GameObject offer = Add<Image> ("sprite_PurchaseAddRemove", store).gameObject;
		offer.tag = "sprite_PurchaseAddRemove";
		// A child of the offer image, so destroying the offer also takes this button out of the
		// scene.
		Add<StoreMenuListener> ("removAds", offer);
		foreach (string button in new [] { "btn_Package1", "btn_Package2", "btn_Package3", "btn_Package4", "btn_Package5", "btn_Store", "btn_Back" }) {
			// Named objects, so that Find can click them by name.
			Add<StoreMenuListener> (button, store);
		}

		GameObject prompt = new GameObject ("ChallengePrompt") { tag = "Tutorial" };
		Text challengeText = Add<Text> ("ChallengeText", prompt);
		foreach (string button in new [] { "CloseBtn", "AcceptBtn", "RejectBtn" }) {
			// All three buttons share one label, the one the prompt text is expected in.
			Add<TotorialListener> (button, prompt).challengeText = challengeText;
		}

		Add<OnClickHandlerScript> ("btn_Settings", null);
		subMenu = new GameObject ("SettingsMenu");
		subMenu.SetActive (false);
	}

	static T Add<T> (string name, GameObject parent) where T : Component {
		GameObject gameObject = new GameObject (name);
		if (parent != null) {
			// Parenting matters: a child is active only while its parent is, and Destroy also
			// removes the children.
			gameObject.transform.SetParent (parent.transform);
		}
		return gameObject.AddComponent<T> ();
	}

	// A target slot: an image that its CanvasGroup shows or hides.
	static Image Slot (string name, GameObject parent) {
		Image image = Add<Image> (name, parent);
		// Tests read this alpha to tell whether a slot is shown (1) or hidden (0).
		image.gameObject.AddComponent<CanvasGroup> ();
		return image;
	}

	static void Print (Text label) {
		// Newlines become " / " so that a label prints on one line. For example, "Reward:  40 XP
		// \nCoins:  100 coins" prints as "Reward:  40 XP  / Coins:  100 coins".
		Console.WriteLine (label.name + ": " + label.text.Replace ("\n", " / "));
	}

	static void Main () {
		// Stored before the first frame, as the tests do. The index is zero-based, so 3 is
		// expected to show as "Quest: 4 / 20".
		PlayerPrefs.SetInt ("currentQuest", 3);
		BuildScene ();
		// Starts every active behaviour, runs Update and LateUpdate, then moves the clock on by
		// 0.25 s.
		PlayerLoop.RunFrame (0.25f);
		Print (questUI.lbl_questNumber);
		Print (questUI.lbl_reward);
		Print (questUI.lbl_1);
		Print (questUI.qdlbl_1);
		Print (questUI.qdlbl_2);

		// The store opened on the first frame. Buying a pack answers unpaid here, then Back closes it.
		Text coins = GameObject.FindWithTag ("lbl_CoinsStoreMenu").GetComponent<Text> ();
		Print (coins);
		// SendMessage calls BtnOnClick on each MonoBehaviour of the found object.
		GameObject.Find ("btn_Package1").SendMessage ("BtnOnClick");
		Print (coins);
		GameObject.Find ("btn_Back").SendMessage ("BtnOnClick");
		Print (coins);

		Print (GameObject.Find ("ChallengeText").GetComponent<Text> ());
		GameObject.Find ("AcceptBtn").SendMessage ("OnClick");
		// Instance returns the GameManager in the scene; a new one would be created only if none
		// were active.
		Console.WriteLine ("time left: " + GameManager.Instance.timeLeft);

		OnClickHandlerScript settings = GameObject.Find ("btn_Settings").GetComponent<OnClickHandlerScript> ();
		settings.OnClick (subMenu);
		Console.WriteLine ("SettingsMenu shown: " + subMenu.activeSelf);
		settings.OnClick (subMenu);
		Console.WriteLine ("SettingsMenu shown: " + subMenu.activeSelf);
	}
}
