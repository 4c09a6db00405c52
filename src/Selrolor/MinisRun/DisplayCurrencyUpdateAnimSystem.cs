/*
 * Reacts to UI action entities that carry a currency update request. It hands their item index,
 * amount, origin and manual-target flag to CurrencyAndExperienceHelper, then marks each entity
 * destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DisplayCurrencyUpdateAnimSystem : ReactiveSystem<UIEntity>
	{
		public DisplayCurrencyUpdateAnimSystem(Contexts contexts) : base(contexts.uI)
		{
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.hasUIShowCurrencyUpdate;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
                // All four arguments come from the one UIShowCurrencyUpdate component; nothing
                // else on the entity is read.
                CurrencyAndExperienceHelper.OpenScreenForCurrencyUpdate(e.uIShowCurrencyUpdate.ItemIndex, e.uIShowCurrencyUpdate.ItemAmount,
                    e.uIShowCurrencyUpdate.origin, e.uIShowCurrencyUpdate.UpdateTargetManually);
			    e.isDestroyed = true;
			}
		}
	}
}
