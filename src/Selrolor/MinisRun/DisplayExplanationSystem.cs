/*
 * Opens and closes the explanation popup in response to UI action entities. A display request is
 * not destroyed: its UIAction flag is cleared and the opened dialog is attached to it as Setup, so
 * the same entity stays linked to the dialog. A hide request closes the popup and is then marked
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    
    public class DisplayExplanationSystem : ReactiveSystem<UIEntity>
	{
		private readonly UIContext uiContext;
		public DisplayExplanationSystem(Contexts contexts) : base(contexts.uI)
		{
		    uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.hasUIDisplayExplanation ||
			       entity.isUIHideExplanation;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
			    if (e.hasUIDisplayExplanation)
			    {
			        OpenExplanationPopup(e);
			    }
			    else if (e.isUIHideExplanation)
			    {
			        CloseExplanationPopup();
			        e.isDestroyed = true;
			    }
			}
		}

        private void OpenExplanationPopup(UIEntity entity)
        {
            BaseDialog dialog = uiContext.OpenDialog<ExplanationPopup>();
            // With UIAction removed, the entity no longer matches UIAction collectors unless the
            // flag is set again.
            entity.isUIAction = false;
            entity.AddSetup(dialog);
        }

        private void CloseExplanationPopup()
        {
            BaseDialog dialog = uiContext.GetDialog<ExplanationPopup>();
            uiContext.CloseDialog(dialog);
        }
    }
}
