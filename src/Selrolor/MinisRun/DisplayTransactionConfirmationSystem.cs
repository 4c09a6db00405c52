/*
 * Opens or closes the confirmation popup for a transaction on UI action requests. Opening creates
 * the dialog and a new UI entity that holds it as Setup together with the transaction state
 * entity. Closing looks up the popup and closes it, and every request entity is marked destroyed
 * after handling.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DisplayTransactionConfirmationSystem : ReactiveSystem<UIEntity>
	{
		private readonly UIContext uiContext;
		
		public DisplayTransactionConfirmationSystem(Contexts contexts) : base(contexts.uI)
		{
			uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.hasUIDisplayTransactionConfrimation ||
			       entity.isUIHideTransactionConfirmation;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
			    if (e.hasUIDisplayTransactionConfrimation)
			    {
				    OpenTransactionConfirmationPopup(e.uIDisplayTransactionConfrimation.transaction);
			    }
			    else if (e.isUIHideTransactionConfirmation)
			    {
			        CloseTransactionConfirmationPopup();
			    }
			    e.isDestroyed = true;
			}
		}

        private void OpenTransactionConfirmationPopup(StateEntity transaction)
        {
            BaseDialog dialog = uiContext.OpenDialog<ConfirmTransactionPopup>();
            // The dialog's game object is switched off right after opening, before its entity is
            // created.
            dialog.gameObject.SetActive(false);
            UIEntity popupEntity = uiContext.CreateEntity();
            popupEntity.AddSetup(dialog);
            // The new entity has no UIAction flag, so it does not trigger this system again.
            popupEntity.AddUIDisplayTransactionConfrimation(transaction);
        }

        private void CloseTransactionConfirmationPopup()
        {
            BaseDialog dialog = uiContext.GetDialog<ConfirmTransactionPopup>();
            uiContext.CloseDialog(dialog);
        }
    }
}
