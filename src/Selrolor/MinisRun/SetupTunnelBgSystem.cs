/*
 * Reacts when an entity gains an endless current stage while flagged as the initial stage, and
 * starts an asynchronous Resources load of the tunnel land skin settings. The completion callback
 * is attached to a new entity through an async request component, so it runs whenever that
 * component's request is processed. The callback then stores the asset's back, middle and front
 * layer transforms on the world entity as its endless tunnel skin.
 */
using Entitas;
using System.Collections.Generic;
using Selrolor.MinisRun;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class SetupTunnelBgSystem : ReactiveSystem<GameEntity>
	{
		private readonly GameContext gameContext;

		public SetupTunnelBgSystem(Contexts contexts) : base(contexts.game)
		{
			gameContext = contexts.game;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
			context.CreateCollector(GameMatcher.EndlessCurrentStage);

		protected override bool Filter(GameEntity entity) =>
			entity.hasEndlessCurrentStage && entity.isEndlessInitial;

		protected override void Execute(List<GameEntity> entities)
		{
			ResourceRequest landBgsRequest =
				Resources.LoadAsync<LandSkinSettingsSO>("SO/Lands/TunnelBg");

			GameEntity entity = gameContext.CreateEntity();
			entity.AddAsyncRequest(landBgsRequest, () =>
			{
				LandSkinSettingsSO settings = (LandSkinSettingsSO) landBgsRequest.asset;
				SaveTunnelBg(settings.BackLayer, settings.MiddleLayer, settings.FrontLayer);
			});
		}

		private void SaveTunnelBg(Transform backLayer, Transform middleLayer, Transform frontLayer)
		{
			GameEntity world = gameContext.worldEntity;
			world.AddEndlessTunnelSkin(backLayer, middleLayer, frontLayer);
		}
	}
}
