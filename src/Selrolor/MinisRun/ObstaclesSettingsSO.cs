/*
 * Editor-filled obstacle settings with a lookup by obstacle name; each obstacle carries its type,
 * an erupt prefab name and per-skin destroy gradients.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "ObstaclesSettingsSO", menuName = "SO/ObstaclesSettingsSO")]
    public class ObstaclesSettingsSO : ScriptableObject
    {
        [System.Serializable]
        public class SkinSpecificSettings
        {
            public string skinName;
            public Gradient destroyGradient;
        }

        [System.Serializable]
        public class ObstacleSettings
        {
            public string obstacleName;
            public ObstacleType obstacleType;
            public string eruptPrefabToUse;
            public SkinSpecificSettings[] skinSpecificSettings;
        }

        [SerializeField] private ObstacleSettings[] obstacleSettings;
        /// <summary>
        /// Linear scan returning the first obstacle whose name equals obstacleName exactly; when
        /// none matches it logs an error and returns null, so callers must handle null.
        /// </summary>
        public ObstacleSettings GetObstacleSettingsByName(string obstacleName)
        {
            foreach(var obstacle in this.obstacleSettings)
            {
                if(obstacle.obstacleName.Equals(obstacleName))
                {
                    return obstacle;
                }
            }
            
            Debug.LogError($"Obstacle settings with name {obstacleName} was not founded");
            return null;
        }
    }
}
