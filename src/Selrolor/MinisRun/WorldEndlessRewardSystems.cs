/*
 * Groups the endless reward systems in the order they must run: choose a reward, demote repeat
 * chests to big coins, record a new highest chest, then place the reward in the level.
 */
using Entitas;

namespace Selrolor.MinisRun
{
	public class WorldEndlessRewardSystems : Feature
	{
		public WorldEndlessRewardSystems(Contexts contexts)
		{
			Add(new WorldEndlessRewardChooseRewardSystem(contexts));
			Add(new WorldEndlessRewardTurnIntoBigCoinEventuallySystem(contexts));
			Add(new WorldEndlessRewardUpdateHighestChestEventuallySystem(contexts));
			Add(new WorldEndlessRewardPutInGameSystem(contexts));
		}
	}
}
