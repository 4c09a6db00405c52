/*
 * Each time the object is enabled, sets a uniform XY scale between minScale and maxScale and a
 * random Z rotation between 0 and 360 degrees. Turning either option off leaves maxScale or zero
 * rotation.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class ExplosionBehaviour : MonoBehaviour {

		[SerializeField]
		private float minScale;
		[SerializeField]
		private float maxScale;
		[SerializeField]
		private bool shouldRandomlySetScale = true;
		[SerializeField]
		private bool shouldRandomlySetRotation = true;

		private void OnEnable()
		{
			SetScale();
			SetRotation();
		}

		void SetScale()
		{
			float scale = maxScale;
			if (shouldRandomlySetScale)
			{
				scale = Random.Range(minScale, maxScale);
			}

			transform.localScale = new Vector3(scale,scale,1);
		}

		void SetRotation()
		{
			float rotation = 0;
			if (shouldRandomlySetRotation)
			{
				rotation = Random.Range(0f, 360f);
			}

			transform.rotation = Quaternion.Euler(new Vector3(0,0,rotation));
		}
		
	}
}
