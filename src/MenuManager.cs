/*
 * Shows its assigned main menu object when StartMenu runs.
 */
using UnityEngine;

public class MenuManager : SingeltonBase<MenuManager> {
	public GameObject mainMenu;

	public void StartMenu () {
		mainMenu.SetActive (true);
	}
}
