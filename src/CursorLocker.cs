/*
 * Hides the mouse cursor once at start and quits the application while Escape is held.
 */
using UnityEngine;

public class CursorLocker : MonoBehaviour {

	public void Start () {
		Screen.showCursor = false;
	}

	public void Update () {
		if(Input.GetKey("escape")) {
			Application.Quit();
		}
	}
}
