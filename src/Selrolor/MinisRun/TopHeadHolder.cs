/*
 * Exposes a serialized Transform, read-only, through the TopHead property.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TopHeadHolder : MonoBehaviour
	{
		[SerializeField] private Transform topHead;

		public Transform TopHead
		{
			get
			{
				return topHead;
			}
		}
	}
}
