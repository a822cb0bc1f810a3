/*
 * Each frame hides the cursor, quits on Escape and loads the scene named livello while the Jump
 * button is held.
 */
using UnityEngine;

public class JumpToLevel : MonoBehaviour {

	public string livello = "tutorial";

	public void Update () {
		Screen.showCursor = false;
		if(Input.GetKey("escape")) {
			Application.Quit();
		}

		if(Input.GetButton("Jump")) {
			Application.LoadLevel(livello);
		}
	}
}
