using System;

namespace Mideno.Common
{
	/// <summary>
	/// Loads an asset by bundle and name, from asset bundles or from Resources depending on the
	/// build.
	/// </summary>
	public abstract class JKResourceLoader
	{
		public abstract T LoadResource<T>(string bundleName, string name) where T : UnityEngine.Object;

		public abstract T LoadResourceByAll<T>(string bundleName, string name) where T : UnityEngine.Object;

		public abstract void AsyncLoadResourceByAll<T>(string bundleName, string name, Action<UnityEngine.Object> completeCallback) where T : UnityEngine.Object;
	}
}
