using UnityEngine;

public class SubMenusListener {
	public void myOnClick (GameObject obj) {
	}
}
