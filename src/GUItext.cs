/*
 * While showMessage is set, draws a box asking for a message of up to 128 characters. Pressing the
 * button passes the text to Write on a write_txt component, shows the message texture, starts fine
 * on messageHandler's GameOverDelay, shows the cursor and hides the box. schermo turns showMessage
 * on and off as its trigger is entered and left. Components are looked up by name and called
 * through reflection.
 */
using UnityEngine;
using System.Collections;

public class GUItext : MonoBehaviour {

	public string stringToEdit = string.Empty;
	public bool showMessage;
	public GUITexture message;
	public GameObject messageHandler;

	public void OnGUI () {
		if (showMessage == true){
			GUI.Box (new Rect (Screen.width/2 - 200, Screen.height/2 +50, 400, 100), "Manda il tuo messaggio al mondo!");

			// The last argument caps input at 128 characters, matching the button's tooltip.
			stringToEdit = GUI.TextField (new Rect (Screen.width/2 - 200, Screen.height/2 + 75, 400, 20), stringToEdit, 128);

			if (GUI.Button (new Rect (Screen.width/2 - 50, Screen.height/2 + 100, 100, 20), new GUIContent ("mandami!", "massimo 128 caratteri"))) {
				Component writer = GetComponent("write_txt");
				InvokeByName(writer, "Write", stringToEdit);
				message.enabled = true;
				Component gameOver = messageHandler.GetComponent("GameOverDelay");
				InvokeByName(gameOver, "fine");
				Screen.showCursor = true;
				showMessage = false;
			}

			GUI.Label (new Rect (Screen.width/2 - 75, Screen.height/2 + 125, 200, 20), GUI.tooltip);
		}
	}

	/// <summary>
	/// Invokes the named public method by reflection. If the method returns an IEnumerator, it is
	/// started as a coroutine on the target, because calling an iterator method alone runs none of
	/// its body, so fine's wait and scene load would never happen.
	/// </summary>
	private void InvokeByName(Component target, string method, params object[] args){
		object result = target.GetType().GetMethod(method).Invoke(target, args);
		IEnumerator routine = result as IEnumerator;
		if (routine != null)
			((MonoBehaviour)target).StartCoroutine(routine);
	}
}
