/*
 * Static wrapper over Resources.Load; returns null when no asset exists at the path.
 */
using UnityEngine;

public class MidenoResourceManage : MonoBehaviour
{

	public static T Load<T>(string path) where T:Object
	{
		return Resources.Load<T> (path);
	}
}
