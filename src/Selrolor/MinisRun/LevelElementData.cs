/*
 * Holds one level element's asset name, its position and its five property groups. Each group is
 * stored as an array that can be nulled when the group is disabled, and only the array's first
 * entry is ever read. The accessors recreate a default, disabled entry whenever an array is null
 * or empty, so callers always get an object. ClearNotUsed and the copy constructor drop disabled
 * groups. The editor and gizmo methods forward to all five groups in the same order.
 * LevelElementsHelper reads the collectable settings to map types to prefab names and to list
 * score-token types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class LevelElementData
    {
        /// <summary>
        /// These are hidden from the inspector and filled in code: AssetName by
        /// LevelElement.SetAssetName, and Position by LevelElement.OnBeforeSerialize.
        /// </summary>
        [HideInInspector] public string AssetName;
        [HideInInspector] public Vector3 Position;

        public ObstacleProp[] ObstacleArray;
        public PlatformProp[] PlatformArray;
        public CollectibleProp[] CollectibleArray;
        public FlyingProp[] FlyingArray;
        public TriggerProp[] TriggerArray;

        /// <summary>
        /// A new element starts with one default, disabled entry in every group.
        /// </summary>
        public LevelElementData()
        {
            ObstacleArray = new[] {new ObstacleProp()};
            PlatformArray = new[] {new PlatformProp()};
            CollectibleArray = new[] {new CollectibleProp()};
            FlyingArray = new[] {new FlyingProp()};
            TriggerArray = new[] {new TriggerProp()};
        }

        /// <summary>
        /// Copies only the enabled groups, each deep-copied, and leaves the arrays of disabled
        /// groups null. Reading the accessor for such a group later recreates a default entry.
        /// </summary>
        public LevelElementData(LevelElementData copy)
        {
            AssetName = copy.AssetName;
            Position = copy.Position;
            ObstacleArray = copy.Obstacle.IsEnabled ? new[] {new ObstacleProp(copy.Obstacle)} : null;
            PlatformArray = copy.Platform.IsEnabled ? new[] {new PlatformProp(copy.Platform)} : null;
            CollectibleArray = copy.Collectible.IsEnabled ? new[] {new CollectibleProp(copy.Collectible)} : null;
            FlyingArray = copy.Flying.IsEnabled ? new[] {new FlyingProp(copy.Flying)} : null;
            TriggerArray = copy.Trigger.IsEnabled ? new[] {new TriggerProp(copy.Trigger)} : null;
        }

        /// <summary>
        /// Repairs a null or empty array on read, so this getter may write to its field. It never
        /// returns null.
        /// </summary>
        public ObstacleProp Obstacle
        {
            get
            {
                if (ObstacleArray == null || ObstacleArray.Length < 1)
                {
                    ObstacleArray = new[] {new ObstacleProp()};
                }

                return ObstacleArray[0];
            }
        }

        public PlatformProp Platform
        {
            get
            {
                if (PlatformArray == null || PlatformArray.Length < 1)
                {
                    PlatformArray = new[] {new PlatformProp()};
                }

                return PlatformArray[0];
            }
        }

        public CollectibleProp Collectible
        {
            get
            {
                if (CollectibleArray == null || CollectibleArray.Length < 1)
                {
                    CollectibleArray = new[] {new CollectibleProp()};
                }

                return CollectibleArray[0];
            }
        }

        public FlyingProp Flying
        {
            get
            {
                if (FlyingArray == null || FlyingArray.Length < 1)
                {
                    FlyingArray = new[] {new FlyingProp()};
                }

                return FlyingArray[0];
            }
        }

        public TriggerProp Trigger
        {
            get
            {
                if (TriggerArray == null || TriggerArray.Length < 1)
                {
                    TriggerArray = new[] {new TriggerProp()};
                }

                return TriggerArray[0];
            }
        }

        /// <summary>
        /// Nulls the array of every disabled group. Reading a group after this recreates a disabled
        /// default entry, which puts that group's array back.
        /// </summary>
        public void ClearNotUsed()
        {
            if (Obstacle != null && !Obstacle.IsEnabled)
            {
                ObstacleArray = null;
            }

            if (Platform != null && !Platform.IsEnabled)
            {
                PlatformArray = null;
            }

            if (Collectible != null && !Collectible.IsEnabled)
            {
                CollectibleArray = null;
            }

            if (Flying != null && !Flying.IsEnabled)
            {
                FlyingArray = null;
            }

            if (Trigger != null && !Trigger.IsEnabled)
            {
                TriggerArray = null;
            }
        }

        /// <summary>
        /// Forwards to the groups in a fixed order: obstacle, platform, collectible, flying,
        /// trigger.
        /// </summary>
        public void InitInEditor(GameObject parent)
        {
            Obstacle?.InitInEditor(parent);
            Platform.InitInEditor(parent);
            Collectible.InitInEditor(parent);
            Flying.InitInEditor(parent);
            Trigger.InitInEditor(parent);
        }

        public void OnDrawGizmosCallback(GameObject parent)
        {
            Obstacle?.OnDrawGizmosCallback(parent);
            Platform.OnDrawGizmosCallback(parent);
            Collectible.OnDrawGizmosCallback(parent);
            Flying.OnDrawGizmosCallback(parent);
            Trigger.OnDrawGizmosCallback(parent);
        }

        public void OnDrawGizmosSelectedCallback(GameObject parent)
        {
            Obstacle?.OnDrawGizmosSelectedCallback(parent);
            Platform.OnDrawGizmosSelectedCallback(parent);
            Collectible.OnDrawGizmosSelectedCallback(parent);
            Flying.OnDrawGizmosSelectedCallback(parent);
            Trigger.OnDrawGizmosSelectedCallback(parent);
        }
    }

    public static class LevelElementsHelper
    {        
        /// <summary>
        /// Returns the prefab name that the collectable settings give for the type.
        /// </summary>
        public static string GetAssetNameByType(CollectibleType type)
        {
            CollectablesSettingsSO collectablesSettings = SettingsService.GetSetting<CollectablesSettingsSO>();
            CollectablesSettingsSO.CollectableSettings settings = collectablesSettings.GetSettings(type);
            return settings.prefabName;
        }

        /// <summary>
        /// The candies: the types that the collectable settings mark as score tokens.
        /// </summary>
        public static List<CollectibleType> GetCandyTypes()
        {
            // Walks every value of the enum and keeps the types whose settings entry exists and is
            // marked as a score token; a null entry counts as false.
            CollectablesSettingsSO collectablesSettings = SettingsService.GetSetting<CollectablesSettingsSO>();
            return Enum.GetValues(typeof(CollectibleType)).Cast<CollectibleType>()
                .Where(type => collectablesSettings.GetSettings(type)?.isScoreToken == true).ToList();
        }
    }
}
