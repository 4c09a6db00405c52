/*
 * Looks up per-layer character data, a size for each HSMovingChar layer, in a list filled in the
 * Inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "HomeScreen", menuName = "SO/HomeScreen")]
	public class SettingsHomeScreenSO : ScriptableObject
	{
		[Serializable]
		public class CharAnimData
		{
			public HSMovingChar.CharacterLayer Layer;
			public float Size;
		}

		[SerializeField]
		private List<CharAnimData> CharAnimDataList;

		public CharAnimData GetCharAnimData(HSMovingChar.CharacterLayer layer)
		{
			var animData = CharAnimDataList.Find(a => a.Layer == layer);
			// The first entry for the layer wins; a missing layer gets a new entry with Size 0,
			// never null.
			return animData != null ? animData : new CharAnimData();
		}
	}
}
