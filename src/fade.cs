/*
 * Every frame, lowers suono's volume from 1 toward 0 at FadeSpeed per second; with FadeSpeed 0.5
 * it is silent after about two seconds.
 */
using UnityEngine;

public class fade : MonoBehaviour {

	private float FadeVal = 1;
	public float FadeSpeed = .5f;
	public AudioSource suono;

	public void FadeAudio (){
		if (FadeVal > 0){
			FadeVal -= Time.deltaTime * FadeSpeed;
			suono.audio.volume = FadeVal;
		}
	}

	public void Update () {
		FadeAudio();
	}
}
