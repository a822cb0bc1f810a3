/*
 * Menu text button that tints its GUIText material on start, hover, leave and press. On release it
 * fades the main camera out, starts fading sound through suono and loads livello five seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class LevelButton : MonoBehaviour {

	public string livello = "tutorial";
	public Color colorSTART = new Color(.2f, .3f, .4f, 0.9f);
	public Color colorON = new Color(.2f, .3f, .4f, 0.9f);
	/// <summary>
	/// colorEXIT has zero alpha, so the text vanishes once the pointer leaves; colorSTART and
	/// colorON are equal by default.
	/// </summary>
	public Color colorEXIT = new Color(.2f, .3f, .4f, 0);
	public Color colorDOWN = new Color(.2f, .3f, .4f, 0.5f);
	private bool fading;
	public AudioSource suono;

	public void Start(){
		guiText.material.color = colorSTART;
	}

	public void OnMouseEnter(){
		guiText.material.color = colorON;
	}

	public void OnMouseExit(){
		guiText.material.color = colorEXIT;
	}

	public void OnMouseDown(){
		guiText.material.color = colorDOWN;
	}

	public IEnumerator OnMouseUp(){
		fading = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(5);
		Application.LoadLevel(livello);
	}

	/// <summary>
	/// Once fading is set, FadeAudio is sent every frame, so a receiver such as fadeaudio lowers
	/// the volume a step at a time.
	/// </summary>
	public void Update(){
		if (fading == true)
			suono.SendMessage("FadeAudio");
	}
}
