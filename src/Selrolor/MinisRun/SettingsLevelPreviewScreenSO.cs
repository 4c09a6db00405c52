/*
 * Holds one Vector2 parallax modifier per layer; a new asset starts with three, each with an x
 * three times its y.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "LevelPreviewScreen", menuName = "SO/LevelPreviewScreen")]
	public class SettingsLevelPreviewScreenSO : ScriptableObject
	{
        public List<Vector2> ParallaxLayersModifier = new List<Vector2>() { new Vector2(75f, 25f), new Vector2(150f, 50f), new Vector2(225f, 75f) } ;

	}
}
