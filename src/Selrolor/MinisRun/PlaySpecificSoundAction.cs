/*
 * Requests the sound id set in the Inspector through a new entity in the shared state context.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class PlaySpecificSoundAction : MonoBehaviour
	{
		[SerializeField]
		private string soundId;

		public void PlaySound()
		{
			Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(soundId);
		}
	}
}
