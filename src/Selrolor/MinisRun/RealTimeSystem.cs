/*
 * Keeps a shared current-time entity updated at most once per wall-clock second, with milliseconds
 * dropped. Systems that react to CurrentRealTime therefore fire once per second rather than every
 * frame.
 */
using System;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class RealTimeSystem :
		IInitializeSystem,
		IExecuteSystem
	{
		readonly StateContext stateContext;

		int lastSecond;

		public RealTimeSystem(Contexts contexts)
		{
			stateContext = contexts.state;
		}

		public void Initialize()
		{
			if (stateContext.currentRealTimeEntity == null)
			{
			  	stateContext.CreateEntity().AddCurrentRealTime(DateTime.Now);
			}
		}

		public void Execute()
		{
			if (lastSecond == DateTime.Now.Second)
			{
				return;
			}

		  	lastSecond = DateTime.Now.Second;

			var time = DateTime.Now;
			// For example, 14:05:07.734 becomes 14:05:07.000.
			time = time.AddMilliseconds(-time.Millisecond);

			stateContext.currentRealTimeEntity.ReplaceCurrentRealTime(time);
		}
	}
}
