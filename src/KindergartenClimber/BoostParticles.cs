/*
 * Lets a particle system finish after Stop and deactivates the object once no particles remain,
 * while pausing or resuming the system to follow the game's pause state.
 */
using UnityEngine;

namespace KindergartenClimber {
	public class BoostParticles : MonoBehaviour
	{
		ParticleSystem ps;
		bool stopped;

		// Use this for initialization
		void Start ()
		{
			ps = GetComponent<ParticleSystem>();
		}

		public void Stop()
		{
			ps.Stop();
			stopped = true;
		}

		// Update is called once per frame
		private void Update ()
		{
			if (stopped && ps.particleCount <= 0) {
				gameObject.SetActive(false);
				stopped = false;
				return;
			}

			if (GameManager.instance.IsPaused()) { 
				ps.Pause();
			} else {
				if (ps.isPaused) {
					ps.Play();
				}
			}
		}
	}
}
