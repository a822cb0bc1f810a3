using UnityEngine;

public class findcollideparticles : MonoBehaviour {

	public float burstEnergy = 10;
	public Transform explosionObject;

	public void LateUpdate () {
		// Loop through our particles, find any that are about to be killed

		Particle[] particles = particleEmitter.particles;
		// Sized to the full particle count, so killCount can never run past the end.
		int[] deleteIndices = new int[particles.Length];
		int killCount = 0;

		// Find
		for (int i = 0; i < particleEmitter.particleCount; i++)
		{
			// Particles at or below burstEnergy turn yellow, may spawn explosionObject, and are
			// left out of the new array.
			if (particles[i].energy <= burstEnergy){
				particles[i].color = Color.yellow;

				if(explosionObject)
					Instantiate(explosionObject, particles[i].position, Quaternion.identity);
			}
			else
			{
				// Only particles above burstEnergy are copied back; the rest vanish this frame.
				deleteIndices[killCount++] = i;
			}
		}

		// Delete

		Particle[] newParticles = new Particle[killCount];
		for (int i = 0; i < killCount; i++)
			newParticles[i] = particles[deleteIndices[i]];

		particleEmitter.particles = newParticles;
	}
}
