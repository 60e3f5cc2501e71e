using UnityEngine;

/// <summary>
/// Sits on the object tagged "Manager" and keeps the zero-based index of the current quest.
/// </summary>
public class ExperienceManager : MonoBehaviour {
	public static int currentQuest;

	public void loadQuest () {
		currentQuest = PlayerPrefs.GetInt ("currentQuest");
	}
}
