/*
 * Destroys every state entity flagged as Destroyed, the flag that one-shot requests such as
 * reward-video transactions set on themselves.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class StateDestroySystem : ReactiveSystem<StateEntity>
{
	public StateDestroySystem(Contexts contexts) : base(contexts.state)
	{
		
	}

	protected override ICollector<StateEntity> GetTrigger(Entitas.IContext<StateEntity> context)
	{		
		return context.CreateCollector(StateMatcher.Destroyed);
	}

	protected override bool Filter(StateEntity entity)
	{		
		return true;
	}

	protected override void Execute(List<StateEntity> entities)
	{
		foreach(var e in entities)
		{
			// Entities that are no longer enabled are skipped, so Destroy is only called on live
			// ones.
			if (e.isEnabled == false)
			{				
				continue;
			}
			else
			{				
			  	e.Destroy();
			}
		}		
	}
}
