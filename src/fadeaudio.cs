/*
 * Same volume ramp as fade, but it runs only when FadeAudio is called, as LevelButton does each
 * frame through SendMessage.
 */
using UnityEngine;

public class fadeaudio : MonoBehaviour {

	private float FadeVal = 1;
	public float FadeSpeed = .5f;
	public AudioSource suono;

	public void FadeAudio (){
		if (FadeVal > 0){
			FadeVal -= Time.deltaTime * FadeSpeed;
			suono.audio.volume = FadeVal;
		}
	}
}
