/*
 * Plays a drop tween on collectible tokens once their drop-animation flag is raised. The flag is
 * raised by RaccoonCollectibleHitSystem when the raccoon hits a token. Each token is made opaque,
 * slid in along X and moved along Y on a curve, and a sound request is posted to the state
 * context. All distances, durations and the curve come from the raccoon animation settings, which
 * are read once at construction.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public sealed class RaccoonCollectibleAnimationSystem : ReactiveSystem<GameEntity> {
        private const string DROP_SOUND_ID = "new_item_appear";
        private readonly SettingsRacoonAnimSO _settingsSO;

        public RaccoonCollectibleAnimationSystem(Contexts contexts) : base(contexts.game) {
            _settingsSO = SettingsService.GetSetting<SettingsRacoonAnimSO>();
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.RaccoonDropAnimation.Added());
        }

        protected override bool Filter(GameEntity entity) {
            // The flag is checked again because it is only the trigger, and a token can lose its
            // view or flag before Execute runs.
            return entity.hasView && entity.isRaccoonDropAnimation;
        }

        protected override void Execute(List<GameEntity> entities) {
            foreach (var entity in entities) {
                var tokenTransform = entity.view.gameObject.transform;
                var spriteRenderer = tokenTransform.GetComponent<SpriteRenderer>();
                // Reverses the transparent colour that RaccoonCollectibleInitSystem gives tokens
                // spawned while a raccoon exists, so the token is visible as it drops.
                if (spriteRenderer != null) { spriteRenderer.color = Color.white; }

                // The X tween uses From(), so the token jumps to x + DropDistanceX and slides back
                // to its current x. The joined Y tween goes from y to y + DropDistanceY with the
                // curve ease, so the token ends that far from its start height. For example, x =
                // 10 and DistanceX = -2 starts the token at 8 and moves it to 10, with both tweens
                // sharing one duration.
                DOTween.Sequence()
                    .Append(tokenTransform
                        .DOMoveX(
                            tokenTransform.position.x + _settingsSO.RaccoonIntroRaccoonDropDistanceX,
                            _settingsSO.RaccoonIntroRaccoonDropDuration)
                        .From()
                    ).Join(tokenTransform
                        .DOMoveY(
                            tokenTransform.position.y + _settingsSO.RaccoonIntroRaccoonDropDistanceY,
                            _settingsSO.RaccoonIntroRaccoonDropDuration)
                        .SetEase(_settingsSO.RaccoonIntroRaccoonDropCurve)
                    );

                // The sound is requested as a new state-context entity carrying the sound id, for
                // whatever system handles PlaySoundEffect.
                Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(DROP_SOUND_ID);
            }
        }
    }
}
