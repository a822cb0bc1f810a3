/*
 * When fine runs as a coroutine, waits three seconds and then loads the gameover scene.
 */
using UnityEngine;
using System.Collections;

public class GameOverDelay : MonoBehaviour {

	public IEnumerator fine(){
		yield return new WaitForSeconds(3);
		Application.LoadLevel("gameover");
	}
}
