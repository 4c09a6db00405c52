/*
 * Turns an editor-configured collectible into entity components. The collectible's type selects an
 * entry from the collectables settings, and that entry decides the score-token, stamina, score,
 * coin, chest, reward-spot, sparkle and sound data. The type itself also picks a token flag
 * through AddToken. The nested floating, speed and ability-spot properties are applied last, each
 * only if its own flag is set.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CollectibleProp : AbstractProperty
    {
        public CollectibleType Type;
        /// <summary>
        /// Rarity and the two score-token flags are NonSerialized, so they are not saved with the
        /// level data and keep their initial values unless code sets them before AddToEntity.
        /// Rarity is only read when the settings mark the type as a chest.
        /// </summary>
        [NonSerialized] public Rarity Rarity = Rarity.Common;

        [NonSerialized] public bool IsImprovedScoreToken;
        [NonSerialized] public bool IsReplacedScoreToken;

        public FloatingProp Floating = new FloatingProp();
        public SpeedProp Speed = new SpeedProp();
        public AbilitySpotProp AbilitySpot = new AbilitySpotProp();

        public CollectibleProp()
        {
        }

        /// <summary>
        /// Each nested property is rebuilt through its own copy constructor, so the copy shares no
        /// nested instance with the source. The two score-token flags are not copied and start
        /// false.
        /// </summary>
        public CollectibleProp(CollectibleProp collectible)
        {
            IsEnabled = collectible.IsEnabled;
            Type = collectible.Type;
            Rarity = collectible.Rarity;
            Floating = new FloatingProp(collectible.Floating);
            Speed = new SpeedProp(collectible.Speed);
            AbilitySpot = new AbilitySpotProp(collectible.AbilitySpot);
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                // The settings entry for Type is fetched from the settings service on every call.
                CollectablesSettingsSO collectablesSettings = SettingsService.GetSetting<CollectablesSettingsSO>();
                CollectablesSettingsSO.CollectableSettings settings = collectablesSettings.GetSettings(Type);
                entity.isCollectible = true;
                AddToken(entity, Type);
                entity.AddCollectibleData(Type);
                // Score-token status comes from the settings entry, not from the serialized data.
                // The improved and replaced flags come from this object's runtime fields.
                entity.isScoreToken = settings.isScoreToken;
                entity.isImprovedScoreToken = IsImprovedScoreToken;
                entity.isReplacedScoreToken = IsReplacedScoreToken;
                entity.AddSparkle(settings.sparkleName);
                entity.AddCollectSound(settings.collectSound);

                // Stamina, score and coin components are added only for positive amounts; a zero
                // or negative amount leaves that component off.
                if (settings.staminaAmount > 0)
                    entity.AddCollectibleStamina(settings.staminaAmount);

                if (settings.scoreAmount > 0)
                    entity.AddCollectibleScore(settings.scoreAmount);

                if (settings.coinAmount > 0)
                    entity.AddCollectibleCoin(settings.coinAmount);

                // Chest handling matches ChestProp and uses this object's Rarity, which is Common
                // unless code changes it.
                if (settings.isChest)
                {
                    entity.AddChestData(Rarity);
                    entity.isNotMagnetizing = true;
                }

                // This is an assignment rather than a one-way set, so a type whose settings say
                // false clears any reward-spot flag already on the entity; the same holds for
                // isScoreToken above.
                entity.isRewardSpot = settings.isRewardSpot;

                // The nested properties run after the settings-driven components, each checking
                // its own enabled flag.
                Floating.AddToEntity(entity);
                Speed.AddToEntity(entity);
                AbilitySpot.AddToEntity(entity);
            }
        }

        /// <summary>
        /// Sets at most one token flag per type, and types not listed get no token flag.
        /// AbilityToken and the four Christmas parts all set the same ability flag.
        /// </summary>
        private void AddToken(GameEntity entity, CollectibleType type)
        {
            switch (type)
            {
                case CollectibleType.Magnet:
                    entity.isCollectibleMagnet = true;
                    break;
                case CollectibleType.GiantToken:
                    entity.isCollectibleGiantToken = true;
                    break;
                case CollectibleType.SpeedUpToken:
                    entity.isCollectibleSpeedUp = true;
                    break;
                case CollectibleType.ScoreMultiplierToken:
                    entity.isCollectibleScoreMultiplier = true;
                    break;
                case CollectibleType.UpgradeScoreToken:
                    entity.isCollectibleUpgradeScore = true;
                    break;
                case CollectibleType.AbilityToken:
                    entity.isCollectibleAbility = true;
                    break;
                case CollectibleType.Christmas_part1:
                    entity.isCollectibleAbility = true;
                    break;
                case CollectibleType.Christmas_part2:
                    entity.isCollectibleAbility = true;
                    break;
                case CollectibleType.Christmas_part3:
                    entity.isCollectibleAbility = true;
                    break;
                case CollectibleType.Christmas_part4:
                    entity.isCollectibleAbility = true;
                    break;
            }
        }
    }
}
