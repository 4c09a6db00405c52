/*
 * Drives the first-start flow while GameIntroHelper reports intro time. State entities carry
 * requests for the age gate, gender gate, user-state check, restore confirmation, GDPR screens and
 * the gate result, and each request is sent to the InitialStartScene. The scene reference arrives
 * on the InitialStartSceneDisplayed entity and is stored in a field, so that entity must be
 * processed before the others can act. Once the intro finishes, the scene unloads itself through
 * the OnIntroDone subscription.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Selrolor.MinisRun
{
    public class InitialStartSystem : ReactiveSystem<StateEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;
        private readonly IGroup<StateEntity> userStateDataGroup;
        /// <summary>
        /// Set from the InitialStartSceneDisplayed entity and kept across Execute calls. Until it
        /// is set, every other request is ignored.
        /// </summary>
        private InitialStartScene initialStartScene;

        public InitialStartSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;

            // Entities that carry both user-state data and a name. They receive merged data after
            // a migration.
            userStateDataGroup = stateContext.GetGroup(StateMatcher.AllOf(StateMatcher.UserStateData, StateMatcher.Name));
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.InitialStartSceneDisplayed.Added(),
                StateMatcher.ValvaTorAgeGateShow.Added(),
                StateMatcher.ValvaTorGenderGateShow.Added(),
                StateMatcher.UserStateShow.Added(),
                StateMatcher.ValvaTorGateDone.Added(),
                StateMatcher.UserStateTryStartNewGame.Added(),
                StateMatcher.ValvaTorGdprShowAdProvidersSelection.Added(),
                StateMatcher.ValvaTorGdprShowConsentTool.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return true;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Outside intro time the whole batch is skipped. The collector has already been
            // cleared for that batch, so those requests are not retried.
            if (!GameIntroHelper.IsIntroTime())
                return;

            foreach (var entity in entities)
            {
                if (entity.hasInitialStartSceneDisplayed)
                {
                    initialStartScene = entity.initialStartSceneDisplayed.initialStartScene;
                    // Creating a fresh entity flagged isValvaTorAgeGateDecider hands control to
                    // the system that decides whether the age gate is shown.
                    stateContext.CreateEntity().isValvaTorAgeGateDecider = true;

                    initialStartScene.IntroController.OnIntroDone += UnloadInitialScene;
                }

                // This return leaves Execute entirely, not just this entity. Later entities in the
                // same batch are skipped while no scene is known.
                if (initialStartScene == null)
                    return;

                if (entity.isValvaTorAgeGateShow)
                {
                    initialStartScene.DisplayAgeGate();
                    entity.isDestroyed = true;
                }

                if (entity.isValvaTorGenderGateShow)
                {
                    initialStartScene.DisplayGenderGate();
                }

                if (entity.isUserStateShow)
                {
                    // Both a remote state on the valvaTor entity and a local user state are needed
                    // for a comparison. Without both, the flow goes straight to gate-done.
                    if (stateContext.valvaTorEntity.hasRemoteUserState && stateContext.localUserState != null)
                    {
                        var valvaTorEntity = stateContext.valvaTorEntity;
                        // A response code of 409 or 406 opens the restore screen instead of
                        // merging or finishing the gate.
                        if (valvaTorEntity.remoteUserState.ResponseCode == 409 ||
                            valvaTorEntity.remoteUserState.ResponseCode == 406)
                        {
                            initialStartScene.DisplayRestoreScreen();
                        }
                        else if (valvaTorEntity.remoteUserState.State.IsMigrated
                                 || stateContext.localUserState.StateData.IsMigrated)
                        {
                            // When the remote side is migrated, its state is merged into the local
                            // data first. The result is then spread onto the named user-state
                            // entities so they hold the merged values.
                            if (valvaTorEntity.remoteUserState.State.IsMigrated)
                            {
                                stateContext.localUserState.StateData.AutoMergeAfterMigration(valvaTorEntity.remoteUserState.State);

                                var nameAndStateEntityList = new List<StateEntity>(userStateDataGroup.GetEntities());
                                stateContext.localUserState.StateData.SpreadDataToEntities(nameAndStateEntityList);
                            }

                            // When either side is migrated, this raises a conflict-solve request
                            // instead of finishing the gate.
                            Contexts.sharedInstance.state.CreateEntity().ReplaceUserStateSolveConflict(true);
                        }
                        else
                        {
                            // Passing true for the gate-done flag is read below as newGameStarted,
                            // which sends the player into the intro.
                            stateContext.CreateEntity().AddValvaTorGateDone(true);
                        }
                    }
                    else
                    {
                        stateContext.CreateEntity().AddValvaTorGateDone(true);
                    }
                }

                if (entity.isUserStateTryStartNewGame)
                {
                    initialStartScene.DisplayRestoreConfirmPopup();
                    entity.isDestroyed = true;
                }

                if (entity.hasValvaTorGateDone)
                {
                    // True shows the intro in the initial scene. False switches to the home screen
                    // through a UI ChangeScene request.
                    if (entity.valvaTorGateDone.newGameStarted)
                    {
                        initialStartScene.DisplayIntro();
                    }
                    else
                    {
                        uiContext.CreateEntity().AddChangeScene("homeScreen", false);
                    }
                }

                if (entity.isValvaTorGdprShowConsentTool)
                {
                    initialStartScene.DisplayGdprSelectionScreen();
                }

                if (entity.isValvaTorGdprShowAdProvidersSelection)
                {
                    initialStartScene.DisplayGdprProviderSelectionScreen();
                }
            }
        }

        private void UnloadInitialScene()
        {
            // The scene name "initialStart" is assumed to be the scene holding the intro
            // controller.
            SceneManager.UnloadSceneAsync("initialStart");
        }
    }
}
