/*
 * Forces the cursor visible every frame and quits the application while Escape is held.
 */
using UnityEngine;

public class CursorUnlocker : MonoBehaviour {

	public void Update () {
		Screen.showCursor = true;
		if(Input.GetKey("escape")) {
			Application.Quit();
		}
	}
}
