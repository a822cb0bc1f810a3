/*
 * Level exit trigger. On entry it starts fading suono, and if the contatore counter has reached
 * maxp, it sends play to assange and, ten seconds later, to luceMappa.
 */
using UnityEngine;
using System.Collections;

public class nextleveldoor : MonoBehaviour {

	public GameObject contatore;
	public Light luceMappa;
	public GameObject assange;
	private float FadeVal = 1;
	public float FadeSpeed = .5f;
	public AudioSource suono;
	private bool fading;

	public void FadeAudio (){
		if (FadeVal > 0){
			FadeVal -= Time.deltaTime * FadeSpeed;
			suono.audio.volume = FadeVal;
		}
	}

	public IEnumerator OnTriggerEnter (Collider myCollision) {
		// Fading begins on any entry, even when too few pages were collected, and Update keeps
		// lowering the volume from then on.
		fading = true;
		contatore pages = contatore.GetComponent("contatore") as contatore;

		// With maxp 5, a counter of 5 passes, while 4 ends the coroutine without sending play.
		if (pages.counter >= pages.maxp){
			print ("fine!");
			assange.gameObject.SendMessage("play");
			yield return new WaitForSeconds(10);
			luceMappa.gameObject.SendMessage("play");
		}
	}

	public void Update () {
		if(fading == true)
			FadeAudio();
	}
}
