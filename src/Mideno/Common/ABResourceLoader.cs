/*
 * Both load methods and the async loader hand their arguments unchanged to the shared
 * AssetBundleManager.Instance and return its result, so asset bundle lookup and caching happen
 * there.
 */
using System;
using UnityEngine;

namespace Mideno.Common
{
	public class ABResourceLoader : JKResourceLoader
	{
		public override T LoadResource<T>(string bundleName, string name)
		{
			return AssetBundleManager.Instance.LoadResource<T>(bundleName, name);
		}

		public override T LoadResourceByAll<T>(string bundleName, string name)
		{
			return AssetBundleManager.Instance.LoadResourceByAll<T>(bundleName, name);
		}

		/// <summary>
		/// The callback goes straight to the manager, and the manager decides when it runs.
		/// </summary>
		public override void AsyncLoadResourceByAll<T>(string bundleName, string name, Action<UnityEngine.Object> completeCallback)
		{
			AssetBundleManager.Instance.AsyncLoadResourceByAll<T>(bundleName, name, completeCallback);
		}
	}
}
