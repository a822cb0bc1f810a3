/*
 * Ten seconds after start, sends fadeOut to the main camera's components, such as fadeCamera.
 */
using UnityEngine;
using System.Collections;

public class DelayedFadeOut : MonoBehaviour {

	public IEnumerator Start () {
		yield return new WaitForSeconds(10);
		Debug.Log("fade out");
		Camera.main.SendMessage("fadeOut");
	}
}
