/*
 * Draws fadeOutTexture over the whole screen at drawDepth, with an alpha that moves in direction
 * fadeDir on every GUI pass. fadeIn starts fully covered and clears the screen; fadeOut starts
 * clear and covers it. Other scripts send fadeOut to the camera.
 */
using UnityEngine;

public class fadeCamera : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public int fadeSpeedInSecond = 3;
	public int drawDepth = -1000;

	private float alpha = 1.0f;
	private int fadeDir = -1;

	public void OnGUI() {
		// Alpha moves 1/fadeSpeedInSecond per second, so with 3 a full fade takes three seconds,
		// and Clamp01 then holds it at 0 or 1.
		alpha += fadeDir * Time.deltaTime / fadeSpeedInSecond;
		alpha = Mathf.Clamp01 (alpha);
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public void fadeIn() {
		alpha = 1;
		fadeDir = -1;
	}

	public void fadeOut() {
		alpha = 0;
		fadeDir = 1;
	}

	public void Start() {
		alpha = 1;
		fadeIn();
	}

	public void fine(){
		Debug.Log("ditruggo lo scrpt fade");
		Destroy(this);
	}
}
