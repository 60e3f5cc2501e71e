using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no logic; attaching it has no effect.
/// </summary>
public class UpdateCoins : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
