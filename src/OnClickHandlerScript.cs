using UnityEngine;

/// <summary>
/// Forwards a UI click, together with the clicked object, to the SubMenusListener held by this
/// component.
/// </summary>
public class OnClickHandlerScript : MonoBehaviour {
	SubMenusListener sml = new SubMenusListener ();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(GameObject obj){
		sml.myOnClick (obj);
	}
}
