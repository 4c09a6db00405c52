// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the user-state (cloud save) server; it holds no remote state for this user, so every request answers success with none and there is never a conflict.
using System;
using UnityEngine;

namespace VALVATOR
{
    public class VALVATORRestoreManager
    {
        const int Ok = 200;

        public enum ForceOverwriteMode
        {
            Normal,
            Overwrite,
            OverwriteIfNewer,
            OverwriteRemoteOnly,
        }

        public class RestoreRequestSuccessedResponse
        {
            public int httpCode;
            public string responseJson;

            public RestoreRequestSuccessedResponseData<T> GetResponseData<T>()
            {
                return JsonUtility.FromJson<RestoreRequestSuccessedResponseData<T>>(responseJson);
            }
        }

        public class RestoreRequestFailedResponse
        {
            public int httpCode;
            public string error;
        }

        // u is the remote state; it is missing when the server holds none.
        [Serializable]
        public class RestoreRequestSuccessedResponseData<T>
        {
            public int responseCode;
            public T u;
        }

        public event Action<RestoreRequestSuccessedResponse> OnRestoreRequestSuccessed;
        public event Action<RestoreRequestFailedResponse> OnRestoreRequestFailed;

        public void RestoreStateForApp(ForceOverwriteMode mode, string stateJson)
        {
            var response = new RestoreRequestSuccessedResponse
            {
                httpCode = Ok,
                responseJson = "{\"responseCode\":" + Ok + "}",
            };
            VALVATORRunner.After(0, () => OnRestoreRequestSuccessed?.Invoke(response));
        }
    }
}
