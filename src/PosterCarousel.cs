using UnityEngine;

public class PosterCarousel : MonoBehaviour {

	public Texture2D[] Posters;
	public float SecondiCambioSfondo = 2;

	public void Start () {
		guiTexture.texture = Posters[Random.Range (0, Posters.Length)];
	}

	public void Update () {
		// With SecondiCambioSfondo 2 and Time.time 5, step is 2.5, which Mathf.Round makes 2, so
		// the index is 2 modulo Length.
		float step = Time.time / SecondiCambioSfondo;
		float index = Mathf.Round(step) % Posters.Length;
		guiTexture.texture = Posters[(int)index];
	}
}
