/*
 * Spins the object about its own position, either continuously on all three world axes or, when
 * manual is set, from the Horizontal and Vertical input axes.
 */
using UnityEngine;

public class rotater : MonoBehaviour {

	public float xSpeed = 1;
	public float ySpeed = 1;
	public float zSpeed = 1;
	public bool manual;

	public void Update () {

		if (manual == false){
			// ySpeed drives the world X axis and xSpeed the Y axis, matching the manual mapping
			// where Horizontal turns around up; speeds are in degrees per second.
			transform.RotateAround (transform.position, Vector3.right, ySpeed * Time.deltaTime);
			transform.RotateAround (transform.position, Vector3.up, xSpeed * Time.deltaTime);
			transform.RotateAround (transform.position, Vector3.forward, zSpeed * Time.deltaTime);
		}
		else{
			// Zero input on an axis skips that rotation, and zSpeed has no effect in manual mode.
			if (Input.GetAxis("Horizontal") != 0){
				transform.RotateAround (transform.position, Vector3.up, Input.GetAxis("Horizontal") * xSpeed * Time.deltaTime);}
			if (Input.GetAxis("Vertical") != 0){
				transform.RotateAround (transform.position, Vector3.right, Input.GetAxis("Vertical") * ySpeed * Time.deltaTime);
			}}
	}
}
