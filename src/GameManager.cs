/*
 * Keeps the current and previous game state, the seconds left in the level and the click sound.
 * ChangeState with a state plays the click first, then moves the current state into previous.
 */
using UnityEngine;

/// <summary>
/// Holds the game state and the level's time left, and plays the game's sounds.
/// </summary>
public class GameManager : SingeltonBase<GameManager> {
	public enum SoundState { BUTTONCLICKSOUND }
	public enum GameState { GAMEPLAY, CRASHED, TIMEOVER }

	public AudioSource buttonClickSound;
	public GameState currentGameState;
	public float timeLeft;
	private GameState previousGameState;

	// Use this for initialization
	void Start () {
		// Episode and level are one-based, so 1 and 1 read timePerLevel[0, 0], which is 90
		// seconds.
		timeLeft = Constants.timePerLevel [UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1];
	}

	public void ChangeState (SoundState sound) {
		if (sound == SoundState.BUTTONCLICKSOUND) {
			buttonClickSound.Play ();
		}
	}

	public void ChangeState (SoundState sound, GameState state) {
		ChangeState (sound);
		previousGameState = currentGameState;
		currentGameState = state;
	}

	public GameState GetPreviousGameState () {
		return previousGameState;
	}

	public void AddTime (float seconds) {
		timeLeft += seconds;
	}

	public void PurchasePackage (string package) {
		if (AppStore.Buy (package)) {
			FindObjectOfType<StoreMenuListener> ().Unlock (package);
		}
	}
}
