using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Starts the game at its first scene and gives each scene what it holds: its controller and a
    /// canvas with the scene's HUD screen, the layer the dialogs open on and the tutorial layer,
    /// which the unique UI entity points at. While the intro is due, the first-launch screens of
    /// the initial start scene are loaded over the run.
    /// </summary>
    public static class GameStart
    {
        private const string FirstScene = "splashScreen";
        private const string HomeScene = "homeScreen";
        private const string IngameScene = "ingame";
        private const string InitialStartSceneName = "initialStart";
        public const string LevelEditorTestingScene = "levelEditorTesting";

        private static readonly Dictionary<string, Type> sceneHUDs = new Dictionary<string, Type>
        {
            { FirstScene, typeof(SplashScreen) },
            { HomeScene, typeof(HomeScreen) },
            { IngameScene, typeof(IngameHUD) },
            { "charSelect", typeof(CharSelectScreen) },
            { "compSelect", typeof(CompSelectScreen) },
            { "landsCollection", typeof(LevelCollectionScreen) }
        };

        public static void Run(string sceneName = FirstScene)
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneLoaded += OnSceneLoaded;
            // The Mideno dialogs open on a canvas of their own, with its camera, kept for the game.
            var midenoCanvas = new GameObject("MidenoCanvas", typeof(RectTransform), typeof(Canvas));
            Object.DontDestroyOnLoad(midenoCanvas);
            new GameObject("Camera", typeof(Camera)).transform.SetParent(midenoCanvas.transform, false);
            new GameObject("DialogPanel", typeof(RectTransform)).transform.SetParent(midenoCanvas.transform, false);
            SceneManager.LoadScene(sceneName);
        }

        private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == InitialStartSceneName)
            {
                Object.Instantiate(Resources.Load<InitialStartScene>("UI/InitialStartScene")).name = "InitialStartScene";
                return;
            }

            if (scene.name == LevelEditorTestingScene)
            {
                // The level editor's test scene is entered from the running game: the balancing
                // and saved data that the splash scene's systems load are there before it starts.
                Contexts contexts = Contexts.sharedInstance;
                Entitas.Systems gameState = new Feature("Systems")
                    .Add(new SessionInitializeSystem(contexts))
                    .Add(new BalancingDataSystems(contexts))
                    .Add(new StateSystems(contexts));
                gameState.Initialize();
                gameState.Execute();
                gameState.TearDown();
                CreateCameraRig();
                new GameObject("GameController", typeof(LevelEditorTestingController));
                return;
            }

            Type hudType;
            if (!sceneHUDs.TryGetValue(scene.name, out hudType))
            {
                return;
            }

            if (scene.name == IngameScene)
            {
                CreateCameraRig();
                new GameObject("GameController", typeof(IngameController));
            }
            else
            {
                new GameObject("GameController", typeof(OutgameController));
            }

            if (scene.name == FirstScene)
            {
                new GameObject("GlobalBackButton", typeof(GlobalBackButton));
            }

            CreateCanvas(hudType);

            if (scene.name == HomeScene)
            {
                Contexts.sharedInstance.uI.OpenDialog<CurrencyAndExperienceScreen>(false);
            }

            if (scene.name == IngameScene && GameIntroHelper.IsIntroTime())
            {
                SceneManager.LoadScene(InitialStartSceneName, LoadSceneMode.Additive);
            }
        }

        private static void CreateCameraRig()
        {
            // The systems move the camera's parent along the run.
            var cameraRig = new GameObject("CameraRig");
            new GameObject("Main Camera", typeof(Camera)).transform.SetParent(cameraRig.transform, false);
            Object.Instantiate(Resources.Load<bgParallaxBehaviour>("Ingame/Background"), cameraRig.transform).name = "Background";
        }

        private static void CreateCanvas(Type hudType)
        {
            Transform canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;

            var hud = (BaseDialog)Object.Instantiate(Resources.Load("UI/Screens/" + hudType.Name, hudType), canvas);
            hud.name = "HUDLayer";

            var screenLayer = new GameObject("ScreenLayer", typeof(RectTransform));
            screenLayer.transform.SetParent(canvas, false);

            TutorialLayer tutorialLayer = Object.Instantiate(Resources.Load<TutorialLayer>("UI/TutorialLayer"), canvas);
            tutorialLayer.name = "TutorialLayer";

            UIContext uiContext = Contexts.sharedInstance.uI;
            UIEntity uiEntity = uiContext.uIEntity ?? uiContext.CreateEntity();
            uiEntity.isUI = true;
            uiEntity.ReplaceScreenMap(screenLayer, new Dictionary<Type, GameObject>());
            // The ingame HUD's TutorialScreen is the scene's own: the slide step only shows and
            // pauses on a TutorialScreen already in the map.
            foreach (TutorialScreen tutorialScreen in hud.GetComponentsInChildren<TutorialScreen>(true))
            {
                tutorialScreen.gameObject.SetActive(false);
                uiEntity.screenMap.ScreenMap.Add(typeof(TutorialScreen), tutorialScreen.gameObject);
            }
            uiEntity.ReplaceOpenedScreens(new List<BaseDialog>());
            uiEntity.ReplaceHUD(hud);
            uiEntity.ReplaceTutorialLayer(tutorialLayer);

            StateContext state = Contexts.sharedInstance.state;
            state.ReplacePreviousScreen(state.activeScreenEntity != null ? state.activeScreen.ScreenId : ScreenId.Undefined);
            state.ReplaceActiveScreen(hud.Id);
        }
    }
}
