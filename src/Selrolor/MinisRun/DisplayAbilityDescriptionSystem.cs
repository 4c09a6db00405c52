/*
 * Opens or closes the ability description popup in response to UI actions. Opening shows the popup
 * and creates a setup entity. That entity holds a single-character or single-companion request by
 * id, together with the opened dialog.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DisplayAbilityDescriptionSystem : ReactiveSystem<UIEntity>
    {
        private readonly UIContext uiContext;

        public DisplayAbilityDescriptionSystem( Contexts contexts ) : base( contexts.uI )
        {
            this.uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.UIAction);
        }

        protected override bool Filter(UIEntity entity)
        {
            // Only display and hide actions are processed here. Other UI actions are left out of
            // this system's batch.
            return entity.hasUIDisplayAbility || entity.isUIHideAbility;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                // When both components are present, display wins and the hide is ignored.
                if (entity.hasUIDisplayAbility)
                {
                    OpenAbilityPopup(entity.uIDisplayAbility.Id, entity.uIDisplayAbility.IsChar);
                }
                else if(entity.isUIHideAbility)
                {
                    CloseAbilityPopup();
                }
                entity.isDestroyed = true;
            }
        }

        private void OpenAbilityPopup(int Id, bool isCharacter)
        {
            // The popup is opened with the default tracking, so it is pushed onto the
            // opened-screens stack and becomes the active screen.
            var dialog = uiContext.OpenDialog<AbilityPopup>();
            var setupEntity = uiContext.CreateEntity();
            if(isCharacter)
            {
                setupEntity.AddUICharSingleRequest(Id);
            }
            else
            {
                setupEntity.AddUICompSingleRequest(Id);
            }
            // The id request and the target dialog are put on the same new entity.
            setupEntity.AddSetup(dialog);
        }

        private void CloseAbilityPopup()
        {
            var dialog = uiContext.GetDialog<AbilityPopup>();
            uiContext.CloseDialog(dialog);
        }
    }
}
