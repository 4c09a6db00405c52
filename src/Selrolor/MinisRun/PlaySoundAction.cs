/*
 * Requests a sound by id by adding an entity to the shared state context.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class PlaySoundAction : MonoBehaviour
	{
		public void PlaySound(string soundId)
		{
			Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(soundId);
		}
	}
}
