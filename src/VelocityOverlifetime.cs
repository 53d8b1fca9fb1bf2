/*
 * Each frame, copies the live particles out, forces every particle's horizontal velocity rightward
 * or leftward according to isRight while keeping its vertical speed and zeroing depth, then writes
 * them back.
 */
using UnityEngine;

public class VelocityOverlifetime : MonoBehaviour {

	public bool isRight;
	float distance = 3;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Sized to the current count so that GetParticles can fill every live particle in one
		// call.
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[particleSystem.particleCount];
		int count = particleSystem.GetParticles (particles);

		for (int i = 0; i < count; i++) {

			float life = particles [i].lifetime / particles [i].startLifetime * distance;
			if(isRight){
				particles[i].velocity = new Vector3(Mathf.Abs(particles[i].velocity.x),particles[i].velocity.y,0);
			}else{
				particles[i].velocity = new Vector3(-Mathf.Abs(particles[i].velocity.x),particles[i].velocity.y,0);
			}
		}

		// Only the first count entries are written back, so any slots left unfilled are ignored.
		particleSystem.SetParticles (particles, count);
	}
}
