using UnityEngine;

public class findcollideparticles : MonoBehaviour {

	public float burstEnergy = 10;
	public Transform explosionObject;

	public void LateUpdate () {
		// Loop through our particles, find any that are about to be killed

		Particle[] particles = particleEmitter.particles;
		// Sized to the full particle count, so keepCount can never run past the end.
		int[] keepIndices = new int[particles.Length];
		int keepCount = 0;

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
				keepIndices[keepCount++] = i;
			}
		}

		// Delete

		Particle[] newParticles = new Particle[keepCount];
		for (int i = 0; i < keepCount; i++)
			newParticles[i] = particles[keepIndices[i]];

		particleEmitter.particles = newParticles;
	}
}
