using System;
using UnityEngine;

namespace Mideno.Common
{
	/// <summary>
	/// Hands out assets by bundle and name. A bundle here is the Resources folder of its name, so
	/// "ui" and "btn" give "ui/btn".
	/// </summary>
	public class AssetBundleManager
	{
		private static AssetBundleManager instance;

		public static AssetBundleManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new AssetBundleManager();
				}
				return instance;
			}
		}

		public T LoadResource<T>(string bundleName, string name) where T : UnityEngine.Object
		{
			return Resources.Load<T>(bundleName + "/" + name);
		}

		/// <summary>
		/// Resources brings an asset's dependencies along, so this is the same load.
		/// </summary>
		public T LoadResourceByAll<T>(string bundleName, string name) where T : UnityEngine.Object
		{
			return LoadResource<T>(bundleName, name);
		}

		/// <summary>
		/// The callback runs before this returns, with null when nothing was found.
		/// </summary>
		public void AsyncLoadResourceByAll<T>(string bundleName, string name, Action<UnityEngine.Object> completeCallback) where T : UnityEngine.Object
		{
			completeCallback(LoadResourceByAll<T>(bundleName, name));
		}
	}
}
