/*
 * On initialization, stores the result of EndlessHelper.GetAvailableLands on the world entity as
 * its endless available skins, replacing any earlier value.
 */
using Entitas;

namespace Selrolor.MinisRun
{
	public class WorldEndlessDefineAvailableSkinsSystem : IInitializeSystem
	{
		private readonly GameContext gameContext;

		public WorldEndlessDefineAvailableSkinsSystem(Contexts contexts)
		{
			gameContext = contexts.game;
		}

		public void Initialize()
		{
			GameEntity world = gameContext.worldEntity;
			world.ReplaceEndlessAvailableSkins(EndlessHelper.GetAvailableLands());
		}
	}
}
