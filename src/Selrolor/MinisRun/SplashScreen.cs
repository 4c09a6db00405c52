/*
 * Splash dialog that mutes music on start, then checks every frame until save data has loaded and
 * the SDK is ready. At that point it raises the initial scene decider once and unmutes music,
 * unless it is intro time or a stored Music setting is off. Save data arrives through OnDataLoaded
 * as a registered listener, and China builds count the SDK as ready at once.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class SplashScreen : BaseDialog, ISaveDataLoadedListener
	{
		private bool isDataLoaded = false;
		private bool isSDKLoaded = false;

		public override ScreenId Id
		{
			get { return (ScreenId.SplashScreen); }
		}

		private void Start()
		{
			uiContext.CreateEntity().AddSaveDataLoadedListener(this);
			IsClickable = true;

			Contexts.sharedInstance.state.CreateEntity().AddMuteMusic(true);
		}

		private void Update()
		{
			if (!IsClickable)
			{
				return;
			}

			CheckSDKState();
			if (!isDataLoaded || !isSDKLoaded)
			{
				return;
			}

			UIEntity e = Contexts.sharedInstance.uI.CreateEntity();
			e.isIntialSceneDecider = true;

			// Clearing IsClickable makes the early return above stop this block from running
			// again.
			IsClickable = false;

			if (GameIntroHelper.IsIntroTime())
			{
				return;
			}

			HashSet<StateEntity> currentMusic = Contexts.sharedInstance.state.GetEntitiesWithName("Music");
			if (currentMusic.Count > 0 && !currentMusic.SingleEntity().boolean.Value)
			{
				return;
			}

			Contexts.sharedInstance.state.CreateEntity().AddMuteMusic(false);
		}

		public void OnDataLoaded()
		{
			isDataLoaded = true;
		}

		private void CheckSDKState()
		{
			if (ChinaHelper.IsChinaBuild())
			{
				isSDKLoaded = true;
				return;
			}

			isSDKLoaded = Contexts.sharedInstance.state.valvaTorEntity != null &&
						  Contexts.sharedInstance.state.valvaTorEntity.isValvaTorReadyToLoadGame;
		}
	}
}
