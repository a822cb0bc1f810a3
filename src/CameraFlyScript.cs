/*
 * Moves the object forward along its own local axis at Speed units per second, independent of
 * frame rate.
 */
using UnityEngine;

public class CameraFlyScript : MonoBehaviour {

	public int Speed = 2;

	public void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime * Speed);
	}
}
