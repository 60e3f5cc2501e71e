using UnityEngine;

/// <summary>
/// Opens the sub menu that a button passes when it is hidden, and closes it when it is shown.
/// </summary>
public class SubMenusListener {
	public void myOnClick (GameObject obj) {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		obj.SetActive (!obj.activeSelf);
	}
}
