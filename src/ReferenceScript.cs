using UnityEngine;

/// <summary>
/// Sits on the object tagged "Referrer" and hands out its sprites by name.
/// </summary>
public class ReferenceScript : MonoBehaviour {
	public Sprite[] sprites;

	public Sprite GetSprite (string key) {
		foreach (Sprite sprite in sprites) {
			if (sprite.name == key) {
				return sprite;
			}
		}
		return null;
	}
}
