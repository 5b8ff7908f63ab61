/*
 * The game menu of the dream: show makes it visible, with its children, and stops game time.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {
	public void show () {
		gameObject.SetActiveRecursively(true);
		Time.timeScale = 0f;
	}
}
