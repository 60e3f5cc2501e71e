/*
 * Offers a timed challenge for the current level. Start shows a target of the level's time limit
 * minus 20 seconds. The same component sits on three buttons, told apart by GameObject name. Each
 * sets Constants.ChallengeState, destroys the Tutorial-tagged object, unloads unused assets and
 * switches GameManager to gameplay. Accept also takes 20 seconds off the clock.
 */
using UnityEngine;
using UnityEngine.UI;
public class TotorialListener : MonoBehaviour {
	public Text challengeText;
	// Use this for initialization
	void Start () {
		// Episode and level are one-based, so episode 1 level 2 reads [0,1]; a limit of 60 shows
		// "40". Indices outside the array throw IndexOutOfRangeException.
		string timetick = (Constants.timePerLevel [UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1] - 20f).ToString ();
		challengeText.GetComponent<Text>().text = "Complete this levele in "+timetick+" seconds without any fault to earn bonus points.";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Dispatches on the GameObject's name; any other name does nothing.
	/// </summary>
	void OnClick()
	{
		if (this.name.Equals ("CloseBtn")) 
		{
			Destroy(GameObject.FindWithTag("Tutorial"));
			Resources.UnloadUnusedAssets ();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
			Constants.ChallengeState = false;
		}
		else if(this.name.Equals ("AcceptBtn"))
		{
			// Takes off the same 20 seconds subtracted in the challenge text.
			SingeltonBase<GameManager>.Instance.AddTime(-20f);
			Constants.ChallengeState = true;
			Destroy(GameObject.FindWithTag("Tutorial"));
			Resources.UnloadUnusedAssets ();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if(this.name.Equals ("RejectBtn"))
		{
			Debug.LogError("Challenge Rejected");
			Destroy(GameObject.FindWithTag("Tutorial"));
			Resources.UnloadUnusedAssets ();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
			Constants.ChallengeState = false;
		}
	}
}
