using UnityEngine;
using System.Collections;

public class tempo : MonoBehaviour {

	public float tempoLimite = 120;
	public Camera sceneCamera;
	private bool leaving;
	private float FadeVal = 1;
	public float FadeSpeed = .5f;
	public AudioSource suono;
	public string livello = "gameover";

	public void FadeAudio (){
		if (FadeVal > 0){
			FadeVal -= Time.deltaTime * FadeSpeed;
			suono.audio.volume = FadeVal;
			Debug.Log(FadeVal);
		}
	}

	/// <summary>
	/// leaving lets only the first call fade out and load, although Update keeps starting the
	/// coroutine.
	/// </summary>
	public IEnumerator Esci (){
		if (leaving == false){
			leaving = true;
			sceneCamera.SendMessage("fadeOut");
			yield return new WaitForSeconds(5);
			Application.LoadLevel(livello);
		}
	}

	public void Update () {
		if(tempoLimite > 0){
			tempoLimite -= Time.deltaTime;
			// The label shows whole seconds, such as 119.6 rounded to 120.
			gameObject.guiText.text = Mathf.Round(tempoLimite) + "";
		}
		else{
			StartCoroutine("Esci");
			FadeAudio();
		}
	}
}
