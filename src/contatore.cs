/*
 * Counts collected items and shows them as counter/maxp in this GUIText; fogli triggers aggiungi.
 */
using UnityEngine;

public class contatore : MonoBehaviour {

	public int counter;
	public int maxp = 5;

	public void aggiungi(){
		counter = counter + 1;
		guiText.text = counter + "/" + maxp;
	}

	public void Main () {
		guiText.text = counter + "/" + maxp;
	}
}
