/*
 * Animates a floating "+score" label when an entity gets GainedScore. The label gets its text and
 * full opacity, then rises five units while it fades out over the same time. When the fade ends
 * the entity is marked destroyed, which hands its view to the view-removal systems.
 */
using Entitas;
using UnityEngine;
using TMPro;
using DG.Tweening;

namespace Selrolor.MinisRun {
    public class ShowGainedScoreSystem : ReactiveSystem<GameEntity> {
        public ShowGainedScoreSystem(Contexts contexts) : base(contexts.game) {
        }

        protected override bool Filter(GameEntity entity) {
            return entity.hasGainedScore;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.GainedScore.Added());
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
            foreach(var e in entities) {
                TextMeshProUGUI valueTextMesh = e.view.gameObject.GetComponentInChildren<TextMeshProUGUI>();

                InitTextLabel(valueTextMesh, e.gainedScore.Score);
                
                // Each tween takes half the configured fade-out duration, so a FadeOutDuration of
                // 2 gives one-second tweens.
                float animTime = SettingsService.SettingsSO.FadeOutDuration * 0.5f;

                AnimatePath(e.view.gameObject.transform, animTime);
                AnimateColor(valueTextMesh, e, animTime);
            }
        }

        void InitTextLabel(TextMeshProUGUI textMesh, int score) {
            textMesh.text = "+" + score;
            textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, 1);
        }

        void AnimatePath(Transform trans, float animTime) {
            Vector3[] path = new Vector3[2];
            path[0] = trans.position;
            path[1] = path[0] + new Vector3(0, 5);

            // A linear two-point path from the current position to five units straight above it.
            trans.DOPath(path, animTime, PathType.Linear, PathMode.Sidescroller2D, 10);
        }

        void AnimateColor(TextMeshProUGUI textMesh, GameEntity entity, float animTime) {
            Color target = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, 0);
            // Fades only the alpha to 0 and keeps the label's colour.
            textMesh.DOColor(target, animTime).OnComplete(() => entity.isDestroyed = true);
        }
    }
}
