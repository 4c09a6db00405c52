/*
 * When an entity is flagged FadeOut, it tweens the first SpriteRenderer found on its view to full
 * transparency with DOTween. The tween length is taken from the settings asset.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class FadeOutObjSystem : ReactiveSystem<GameEntity>
    {
        public FadeOutObjSystem(Contexts contexts) : base(contexts.game)
        { }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isFadeOut;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.FadeOut.Added());
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities) 
            {
                if (entity.hasView && entity.view.gameObject != null)
                {
                    // Only one renderer is faded: the first active one found on the object or its
                    // children. Other renderers keep their colour.
                    SpriteRenderer sprites = entity.view.gameObject.GetComponentInChildren<SpriteRenderer>();
                    if (sprites != null)
                    {
                        // The RGB values are kept and only alpha is driven to zero.
                        var newColor = new Color(sprites.color.r, sprites.color.g, sprites.color.b, 0f);
                        sprites.DOColor(newColor, SettingsService.SettingsSO.FadeOutDuration);
                    }
                }
            }
        }
    }
}
