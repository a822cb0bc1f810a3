/*
 * When any collider enters the trigger, spawns the particle prefab at this object's position and
 * rotation, then destroys questo.
 */
using UnityEngine;

public class explosione : MonoBehaviour {

	public GameObject particle;
	public GameObject questo;

	public void OnTriggerEnter (Collider other) {
		Debug.Log("entrato");
		Instantiate(particle, transform.position, transform.rotation);
		Destroy(questo);
	}
}
