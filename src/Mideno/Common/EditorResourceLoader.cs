/*
 * Loads assets through Unity's Resources API instead of asset bundles, using the bundle name as a
 * folder under Resources.
 */
using System;
using UnityEngine;

namespace Mideno.Common
{
	public class EditorResourceLoader : JKResourceLoader
	{
		public override T LoadResource<T>(string bundleName, string name)
		{
			// For example, bundleName "ui" with name "icon" loads "ui/icon"; Unity returns null
			// when no asset matches.
			return Resources.Load<T>(bundleName + "/" + name);
		}

		public override T LoadResourceByAll<T>(string bundleName, string name)
		{
			return Resources.Load<T>(bundleName + "/" + name);
		}

		public override void AsyncLoadResourceByAll<T>(string bundleName, string name, Action<UnityEngine.Object> completeCallback)
		{
			// Runs the callback synchronously before returning; a missing asset passes null.
			completeCallback(Resources.Load<T>(bundleName + "/" + name));
		}
	}
}
