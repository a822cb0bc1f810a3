/*
 * Sends aggiungi to the counter's object whenever a collider enters this trigger, raising the page
 * count.
 */
using UnityEngine;

public class fogli : MonoBehaviour {

	public GUIText contatore;

	public void OnTriggerEnter (Collider myCollision) {
		contatore.gameObject.SendMessage("aggiungi");
	}
}
