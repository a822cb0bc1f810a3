/*
 * When play runs as a coroutine, cross-fades to the cielo animation over one second, then loads
 * livello after tempofine seconds.
 */
using UnityEngine;
using System.Collections;

public class finale : MonoBehaviour {

	public string livello = "livello";
	public int tempofine = 25;

	public IEnumerator play () {
		animation.CrossFade("cielo", 1);
		yield return new WaitForSeconds(tempofine);
		Application.LoadLevel(livello);
	}
}
