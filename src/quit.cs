/*
 * Each frame hides the cursor and quits the application while Escape is held.
 */
using UnityEngine;

public class quit : MonoBehaviour {

	public void Update () {
		Screen.showCursor = false;
		if(Input.GetKey("escape")) {
			Application.Quit();
		}
	}
}
