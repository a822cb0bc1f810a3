/*
 * Update starts end on the first frame. end sets fine before its first yield, which stops further
 * starts. After tempoScritta seconds it fades the main camera, and five seconds later it loads
 * intro.
 */
using UnityEngine;
using System.Collections;

public class newganme : MonoBehaviour {

	public int tempoScritta = 10;
	private bool fine;

	public IEnumerator end(){
		fine = true;
		yield return new WaitForSeconds(tempoScritta);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(5);
		Application.LoadLevel("intro");
	}

	public void Update() {
		if(fine == false)
			StartCoroutine("end");
	}
}
