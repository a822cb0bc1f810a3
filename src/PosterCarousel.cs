using UnityEngine;

public class PosterCarousel : MonoBehaviour {

	public Texture2D[] Posters;
	public float SecondiCambioSfondo = 2;

	public void Start () {
		Texture2D texture = Posters[Random.Range (0, Posters.Length)];
		guiTexture.texture = texture;
	}

	public void Update () {
		// With SecondiCambioSfondo 2 and Time.time 5, god is 2.5, which Mathf.Round makes 2, so
		// the index is 2 modulo Length.
		float god = Time.time / SecondiCambioSfondo;
		float again = Mathf.Round(god) % Posters.Length;
		guiTexture.texture = Posters[(int)again];
	}
}
