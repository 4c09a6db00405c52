/*
 * When a UIExplanationPopupShown entity appears during intro time, reparents the ExplanationPopup
 * onto the InitialStartScene canvas as its last child and destroys the trigger entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ValvaTorPrivacyExplanationShowSystem : ReactiveSystem<UIEntity>
    {
        public ValvaTorPrivacyExplanationShowSystem(Contexts contexts) : base(contexts.uI)
        {
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.UIExplanationPopupShown);
        }

        protected override bool Filter(UIEntity entity)
        {
            // The intro-time check is made when the batch executes, so entities collected outside
            // intro time are skipped and not destroyed.
            return GameIntroHelper.IsIntroTime();
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (UIEntity entity in entities)
            {
                // If either object is missing, the method returns at once: this entity and the
                // rest of the batch stay undestroyed.
                ExplanationPopup explanationPopup = Object.FindObjectOfType<ExplanationPopup>();
                if (explanationPopup == null)
                {
                    return;
                }
                
                InitialStartScene canvas = Object.FindObjectOfType<InitialStartScene>();
                if (canvas == null)
                {
                    return;
                }
            
                // Passing false keeps the popup's local position, rotation and scale as they were,
                // now relative to the canvas.
                explanationPopup.transform.SetParent(canvas.transform, false);
                // In Unity UI the last sibling is drawn last, so the popup renders above the
                // canvas's other children.
                explanationPopup.transform.SetAsLastSibling();
                entity.isDestroyed = true;
            }
        }
    }
}
