/*
 * Forwards each change of the current real time to every entity that holds a CurrentTimeListener,
 * calling its CurrentTimeChanged with the new time.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class RefreshCurrentTimeSystem :
		ReactiveSystem<StateEntity>
	{
		readonly IGroup<StateEntity> timeListeners;
		readonly StateContext stateContext;

		public RefreshCurrentTimeSystem(Contexts contexts) :
			base(contexts.state)
		{
			stateContext = contexts.state;
			timeListeners = stateContext.GetGroup(StateMatcher.CurrentTimeListener);
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(StateMatcher.CurrentRealTime);
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (var e in entities)
			{
				// GetEntities returns a snapshot array, so listeners added or removed during a
				// callback do not disturb this loop.
				foreach (var timeListener in timeListeners.GetEntities())
				{
					timeListener.currentTimeListener.listener.CurrentTimeChanged(e.currentRealTime.CurrentTime);
				}
			}
		}
	}
}
