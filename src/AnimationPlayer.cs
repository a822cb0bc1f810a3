/*
 * Starts the default clip of this object's legacy Animation component whenever play is called.
 */
using UnityEngine;

public class AnimationPlayer : MonoBehaviour {

	public void play(){
		animation.Play();
	}
}
