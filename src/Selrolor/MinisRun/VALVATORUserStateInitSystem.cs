/*
 * Listens for the restore manager's results and stores a successful result as the RemoteUserState
 * component on the valvaTor entity. Initialize subscribes both handlers and TearDown removes them,
 * each only when the valvaTor entity exists and has a user state manager. A success response is
 * parsed into user state data; an exception or a null payload yields an empty state with code 200.
 * The state may then migrate itself from the raw JSON, which also forces code 200, before
 * replacing the remote user state. Failures are only logged. Other systems read the stored
 * response code: 200 allows uploads after a scene change, and 406 forces an overwrite when a
 * conflict is resolved.
 */
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class VALVATORUserStateInitSystem : IInitializeSystem, ITearDownSystem 
    {
        private readonly StateContext stateContext;
        /// <summary>
        /// Holds the manager the handlers were attached to; it stays null when Initialize finds no
        /// manager.
        /// </summary>
        private VALVATORRestoreManager manager;

        public VALVATORUserStateInitSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorUserStateManager)
            {
                manager = stateContext.valvaTorEntity.valvaTorUserStateManager.Manager;
                manager.OnRestoreRequestFailed += OnRestoreRequestFailed;
                manager.OnRestoreRequestSuccessed += OnRestoreRequestSuccessed;
            }
        }

        public void TearDown()
        {
            if (stateContext.valvaTorEntity == null)
            {
                return;
            }

            if (stateContext.valvaTorEntity.hasValvaTorUserStateManager)
            {
                // The manager is read again from the entity, so unsubscription targets the manager
                // the entity holds at teardown, even if Initialize never ran.
                manager = stateContext.valvaTorEntity.valvaTorUserStateManager.Manager;
                manager.OnRestoreRequestFailed -= OnRestoreRequestFailed;
                manager.OnRestoreRequestSuccessed -= OnRestoreRequestSuccessed;
            }
        }

        private void OnRestoreRequestSuccessed(VALVATORRestoreManager.RestoreRequestSuccessedResponse successResponse)
        {
            if (VALVATORBase.VALVATOR_LOG)
            {
                Debug.Log($"VALVATORRestoreManager.OnRestoreRequestSuccessed({successResponse.httpCode}, " +
                          $"{(successResponse.responseJson != null ? successResponse.responseJson : string.Empty)})");
            }

            VALVATORRestoreManager.RestoreRequestSuccessedResponseData<UserStateData> remoteState = GetRemoteState(successResponse);
            // The null reset must run before MigrateIfNeeded, which calls a method on
            // remoteState.u and would throw on a null state.
            ResetRemoteStateIfItsNull(ref remoteState);
            MigrateIfNeeded(ref successResponse, ref remoteState);
            AddRemoteStateToVALVATOREntity(ref remoteState);
        }
        
        private void OnRestoreRequestFailed(VALVATORRestoreManager.RestoreRequestFailedResponse failedResponse)
        {
            if (VALVATORBase.VALVATOR_LOG)
            {
                Debug.LogWarning($"VALVATORRestoreManager.OnRestoreRequestFailed({failedResponse.httpCode}, {failedResponse.error})");
            }
        }

        private VALVATORRestoreManager.RestoreRequestSuccessedResponseData<UserStateData> GetRemoteState(VALVATORRestoreManager.RestoreRequestSuccessedResponse successResponse)
        {
            try
            {
                // A parse failure is not rethrown: it is logged and treated as a 200 response
                // carrying an empty UserStateData, so later steps always get a non-null state.
                return successResponse.GetResponseData<UserStateData>();
            }
            catch (System.Exception ex)
            {
                Debug.LogError("[VALVATORUserStateInitSystem] remote State couldn't be fetched\n ex=" + ex.Message + "\n stacktrace=" + ex.StackTrace);
                
                // The raw body is logged only when VALVATOR logging is on and the body is
                // non-empty.
                if (VALVATORBase.VALVATOR_LOG && !string.IsNullOrEmpty(successResponse.responseJson))
                {
                    Debug.LogWarning($"[VALVATORUserStateInitSystem] failed response={successResponse.responseJson}");
                }
                
                return new VALVATORRestoreManager.RestoreRequestSuccessedResponseData<UserStateData>
                {
                    responseCode = 200,
                    u = new UserStateData()
                };
            }
        }

        /// <summary>
        /// Writes through the ref parameter so the caller's variable receives the new empty state
        /// and code 200.
        /// </summary>
        private void ResetRemoteStateIfItsNull(ref VALVATORRestoreManager.RestoreRequestSuccessedResponseData<UserStateData> remoteState)
        {
            if (remoteState.u == null)
            {
                remoteState.u = new UserStateData();
                remoteState.responseCode = 200;
            }
        }

        private void MigrateIfNeeded(ref VALVATORRestoreManager.RestoreRequestSuccessedResponse successResponse, ref VALVATORRestoreManager.RestoreRequestSuccessedResponseData<UserStateData> remoteState)
        {
            // Passes the raw response JSON to the state itself. A true result means it migrated,
            // and the code is set to 200 so that scene-change uploads are not blocked by the
            // original code.
            if (remoteState.u.MigrateRemoteIfNeeded(successResponse.responseJson))
            {
                remoteState.responseCode = 200;
            }
        }

        private void AddRemoteStateToVALVATOREntity(ref VALVATORRestoreManager.RestoreRequestSuccessedResponseData<UserStateData> remoteState)
        {
            // Both checks guard against the callback arriving when no valvaTor entity exists; in
            // that case the parsed state is dropped.
            if (stateContext != null && stateContext.valvaTorEntity != null)
            {
                // Replace rather than Add, so a later response overwrites an earlier remote state
                // instead of failing on an existing component.
                stateContext.valvaTorEntity.ReplaceRemoteUserState(remoteState.u, remoteState.responseCode);
            }
        }
    }
}
