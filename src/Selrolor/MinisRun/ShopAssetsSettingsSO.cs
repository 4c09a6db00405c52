/*
 * Maps names to sprites for the shop through a list filled in the Inspector, kept in a
 * ScriptableObject asset.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "ShopAssetsSettingsSO", menuName = "SO/ShopAssetsSettingsSO")]
    public class ShopAssetsSettingsSO : ScriptableObject
    {
		[Serializable]
		private class SpriteAsset
		{
			public string Name;
			[PreviewField]
			public Sprite Sprite;
		}

		[SerializeField]
		private List<SpriteAsset> SpriteAssets;

		public Sprite GetSprite(string name)
		{
			// Uses an exact, case-sensitive match; the first entry wins, and an unknown name gives
			// null.
			var asset = SpriteAssets.Find(a => a.Name.Equals(name));
			return asset != null ? asset.Sprite : null;
		}
	}
}
