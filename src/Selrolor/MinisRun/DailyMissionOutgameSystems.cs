/*
 * Groups the three daily-mission progress systems into one feature; they execute in the order they
 * are added.
 */
namespace Selrolor.MinisRun
{
	public class DailyMissionOutgameSystems : Feature
	{
		public DailyMissionOutgameSystems(Contexts contexts) : base("Daily Mission Systems")
		{
			Add(new DailyMissionUpgradeCharacterSystem(contexts));
			Add(new DailyMissionUpgradeCompanionSystem(contexts));
			Add(new DailyMissionOpenChestSystem(contexts));
		}
	}
}
