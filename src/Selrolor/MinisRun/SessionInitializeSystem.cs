/*
 * Creates the session entity once, only when none exists. It marks the entity as a China build and
 * switches the localization language to Chinese.
 */
using Entitas;
using I2.Loc;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class SessionInitializeSystem : IInitializeSystem
	{
		readonly StateContext stateContext;

		public SessionInitializeSystem(Contexts contexts)
		{
			stateContext = contexts.state;
		}

		public void Initialize()
		{
			if (stateContext.sessionEntity != null)
			{
				return;
			}

			var sessionEntity = stateContext.CreateEntity();
			sessionEntity.isSession = true;
			sessionEntity.isChinaBuild = true;

			LocalizationManager.CurrentLanguage = "Chinese";
		}
	}
}
