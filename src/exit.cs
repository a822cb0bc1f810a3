/*
 * Loads the scene named livello as soon as any collider enters this trigger.
 */
using UnityEngine;

public class exit : MonoBehaviour {

	public string livello;

	public void OnTriggerEnter (Collider myCollision) {
		Application.LoadLevel(livello);
	}
}
