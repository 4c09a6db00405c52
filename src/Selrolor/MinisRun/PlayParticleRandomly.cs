/*
 * Every frame compares real time since startup with the last burst, and once more than delayTime
 * seconds have passed it starts one randomly chosen emitter from particles.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class PlayParticleRandomly : MonoBehaviour
	{
		#pragma warning disable
		[SerializeField]
		private CanvasParticleEmitter[] particles;

		[SerializeField]
		private float delayTime;
		#pragma warning restore

		private float lastTime;

		private void Update()
		{
			if (Time.realtimeSinceStartup - lastTime > delayTime)
			{
				lastTime = Time.realtimeSinceStartup;
				int rnd = Random.Range(0, particles.Length);
				particles[rnd].StartEmitter();
			}
		}
	}
}
