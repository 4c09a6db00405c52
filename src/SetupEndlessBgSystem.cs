/*
 * Creates an ingame background entity holding null at startup. When an entity gains an initial
 * endless current stage, it asynchronously loads the land skin settings named by the world's
 * mission background. When the load completes, the three layers are passed to the parallax
 * behaviour found under the main camera's parent. That behaviour is then stored on the background
 * entity together with the camera's local position.
 */
using Entitas;
using System.Collections.Generic;
using Selrolor.MinisRun;
using UnityEngine;

public class SetupEndlessBgSystem : ReactiveSystem<GameEntity>, IInitializeSystem
{
	private const float cameraDefaultSize = 6f;

	private readonly GameContext gameContext;

	public SetupEndlessBgSystem(Contexts contexts) : base(contexts.game)
	{
		gameContext = contexts.game;
	}

	public void Initialize()
	{
		// Must run before Execute, because SetupBgLayers reads gameContext.ingameBgEntity and
		// replaces its value.
		gameContext.CreateEntity().AddIngameBg(null);
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
		context.CreateCollector(GameMatcher.EndlessCurrentStage);

	protected override bool Filter(GameEntity entity) =>
		entity.hasEndlessCurrentStage && entity.isEndlessInitial;

	protected override void Execute(List<GameEntity> entities)
	{
		MissionsBalancingData missionData = gameContext.worldEntity.missionData.MissionData;
		ResourceRequest landBgsRequest =
			Resources.LoadAsync<LandSkinSettingsSO>("SO/Lands/" + missionData.Background);

		GameEntity entity = gameContext.CreateEntity();
		entity.AddAsyncRequest(landBgsRequest, () =>
		{
			LandSkinSettingsSO settings = (LandSkinSettingsSO) landBgsRequest.asset;
			SetupBgLayers(settings.BackLayer, settings.MiddleLayer, settings.FrontLayer);
		});
	}

	private void SetupBgLayers(Transform backLayer, Transform middleLayer, Transform frontLayer)
	{
		bgParallaxBehaviour bgParallax = Camera.main.transform.parent.GetComponentInChildren<bgParallaxBehaviour>();
		// With no parallax behaviour under the camera's parent, the layers are dropped and the
		// background entity keeps its null value.
		if (bgParallax == null) return;

		bgParallax.SetLayers(backLayer, middleLayer, frontLayer);

		GameEntity ingameBgEntity = gameContext.ingameBgEntity;
		ingameBgEntity.ReplaceIngameBg(bgParallax);
		// Written after the replace, directly on the stored behaviour, so it records the camera's
		// local position at the moment the layers were set.
		ingameBgEntity.ingameBg.Bg.cameraPos = Camera.main.transform.localPosition;
	}
}
