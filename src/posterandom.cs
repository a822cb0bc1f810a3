using UnityEngine;

public class posterandom : MonoBehaviour {

	public Texture2D[] Poster;

	/// <summary>
	/// Picks one poster at Start.
	/// </summary>
	public void Start () {
		Texture2D pos = Poster[Random.Range (0, Poster.Length)];
		guiTexture.texture = pos;
	}
}
