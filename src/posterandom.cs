/*
 * Picks one random texture from Poster at start; the int Random.Range excludes Length, so the
 * index is always in range.
 */
using UnityEngine;

public class posterandom : MonoBehaviour {

	public Texture2D[] Poster;

	public void Start () {
		guiTexture.texture = Poster[Random.Range (0, Poster.Length)];
	}
}
