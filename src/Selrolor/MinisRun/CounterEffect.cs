/*
 * Steps an integer counter from currentCount toward targetCount over time, either at a fixed rate
 * per second or at a rate chosen so each new target is reached in duration seconds. Update does
 * the stepping each frame: it raises onStart when it sees a new target, onChange for every step or
 * property change, and onComplete when the target is reached. While any of these events runs, the
 * static Current points at the counter raising it.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Selrolor.MinisRun
{
	public class CounterEffect : MonoBehaviour
	{
		[SerializeField] private int currentCount;

		private int lastMaxCount;
		private int lastTargetCount;
		private float lastUpdateTime;
		private float lastRate;
		private float delay;

		[SerializeField] private int maxCount;
		[SerializeField] private int targetCount;
		[SerializeField] private EffectVariant variant;
		[SerializeField] private float duration = 1f;
		[SerializeField] private bool ignoreTimeScale = true;
		[SerializeField] private float rate = 1f;

		[SerializeField] private UnityEvent onStart;
		[SerializeField] private UnityEvent onChange;
		[SerializeField] private UnityEvent onComplete;

		public enum EffectVariant { FixedRate, FixedDuration }

		public static CounterEffect Current { get; private set; }

		public int CurrentCount { get { return currentCount; } set { if(value == currentCount){ return;} currentCount = value;             Changing(); } }
		public int MaxCount     { get { return maxCount;     } set { if(value == maxCount)    { return;} maxCount = value;                 Changing(); } }
		public int TargetCount  { get { return targetCount;  } set { if(value == targetCount) { return;} targetCount = value;            Changing(); } }

		public UnityEvent OnStart    { get { return onStart;    } }
		public UnityEvent OnChange   { get { return onChange;   } }
		public UnityEvent OnComplete { get { return onComplete; } }

		private float GetRate()
		{
			return variant == EffectVariant.FixedDuration ? lastRate : rate;
		}

		private float GetTime()
		{
			return ignoreTimeScale ? Time.unscaledTime : Time.time;
		}

		protected virtual void Starting()
		{
			// Current is saved and restored around the invoke, so after a nested event from
			// another counter it points back at the outer one.
			var old = CounterEffect.Current;
			
			CounterEffect.Current = this;
			{
				onStart.Invoke();
			}
			CounterEffect.Current = old;
		}

		protected virtual void Changing()
		{
			var old = CounterEffect.Current;
			
			CounterEffect.Current = this;
			{
				onChange.Invoke();
			}
			CounterEffect.Current = old;
		}

		protected virtual void Completing()
		{
			var old = CounterEffect.Current;
			
			CounterEffect.Current = this;
			{
				onComplete.Invoke();
			}
			CounterEffect.Current = old;
		}

		protected virtual void Update()
		{
			if (targetCount == currentCount && maxCount == lastMaxCount)
			{
				return;
			}

			// When no time has passed since lastUpdateTime, no step is taken and only a changed
			// maxCount is reported.
			if (GetTime() <= lastUpdateTime)
			{
				if (maxCount != lastMaxCount)
				{
					lastMaxCount = maxCount;
					
					Changing();
				}
				
				return;
			}

			if (targetCount != lastTargetCount)
			{
				Starting();
				
				if (variant == EffectVariant.FixedDuration)
				{
					// For example, going from 0 to 50 with duration 1 gives a rate of 50 per
					// second.
					lastRate = Mathf.Abs(targetCount - currentCount) / duration;
				}

				// If the counter was idle at the previous target, the clock restarts now so that
				// idle time is not turned into an immediate jump.
				if (currentCount == lastTargetCount)
				{
					lastUpdateTime = GetTime();
				}

				lastTargetCount = targetCount;
			}

			lastMaxCount = maxCount;

			if (delay > 0)
			{
				float delayRemove = GetTime() - lastUpdateTime;
				delay -= delayRemove;

			    lastUpdateTime = GetTime();

				if (delay > 0)
					return;
			}

			// Worked example: rate 50 and 0.05 s elapsed give floor(2.5) = 2 steps; lastUpdateTime
			// then moves forward by 2/50 = 0.04 s, carrying the leftover 0.01 s into the next
			// frame.
			int change = Mathf.FloorToInt((GetTime() - lastUpdateTime) * GetRate()) * (targetCount < currentCount ? -1 : 1);

			if (Mathf.Abs(change) > Mathf.Abs(targetCount - currentCount))
			{
				change = targetCount - currentCount;
			}

			lastUpdateTime += Mathf.Abs(change) / GetRate();
			
			if (change == 0)
			{
				return;
			}

			currentCount += change;

			Changing();

			if (targetCount == currentCount)
			{
				Completing();
			}
		}

		protected virtual void Start()
		{
			lastUpdateTime = GetTime();

			Update();
		}

		/// <summary>
		/// Snaps all three counts to value without animating. An unfinished animation is reported
		/// as completed first, and lastTargetCount is synced so Update does not treat the new
		/// target as a fresh start.
		/// </summary>
		public void Reset(int value)
		{
			if (value == currentCount && value == maxCount && value == targetCount)
			{
				return;
			}
			
			if (targetCount != currentCount)
			{
				Completing();
			}

			currentCount = value;
			maxCount     = value;
			targetCount  = value;
			lastUpdateTime = GetTime();
			lastTargetCount = targetCount;

			Changing();
		}

		public void SetDelay(float _delay)
		{
			delay = _delay;
		}
	}
}
