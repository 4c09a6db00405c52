using Entitas;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The root of a game scene: builds that scene's systems over the shared contexts, runs them
    /// every frame and tears them down with the scene. The scene changes the systems ask for come
    /// back here.
    /// </summary>
    public abstract class GameController : MonoBehaviour, ISceneChangeRequestListener
    {
        private Systems systems;

        #region Unity methods

        protected virtual void Start()
        {
            var contexts = Contexts.sharedInstance;

            systems = createSystems(contexts);
            systems.Initialize();

            StartScene(contexts);

            SRDebug.Init();
        }

        private void Update()
        {
            // Cleanup runs after Execute each frame, so per-frame entities live through all
            // systems first.
            systems.Execute();
            systems.Cleanup();
        }

        protected virtual void OnDestroy()
        {
            systems.TearDown();
        }

        #endregion

        public void OnSceneChange(string sceneName, bool isInitialLoading)
        {
            SceneManager.LoadScene(sceneName);
        }

        protected abstract Systems createSystems(Contexts contexts);

        /// <summary>
        /// Runs once the systems are initialized, so the balancing entity exists and the collectors
        /// see what is added here. The local user state is built once, from the first load of the
        /// saved data in the same frame.
        /// </summary>
        private static void StartScene(Contexts contexts)
        {
            StateEntity balancingEntity = contexts.state.balancingDataEntity;
            if (!balancingEntity.hasBalancingDataOverrideConfig)
            {
                balancingEntity.AddBalancingDataOverrideConfig(new BalancingDataOverrideConfig());
            }

            if (contexts.state.localUserStateEntity == null)
            {
                contexts.state.CreateEntity().isInitLocalUserState = true;
            }

            contexts.uI.uIEntity.isNewSceneLoaded = true;
        }
    }
}
