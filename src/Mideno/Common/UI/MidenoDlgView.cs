using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// The view of a dialog: its controller calls AwakeInit, then RegisterButton with its click
    /// handler.
    /// </summary>
    public abstract class MidenoDlgView : MonoBehaviour
    {
        [SerializeField] protected MidenoButtonBase CloseButton;

        public virtual void AwakeInit()
        {
        }

        public virtual void RegisterButton(MidenoButtonActionCallback callback)
        {
            if (CloseButton != null)
            {
                CloseButton.RegisterClick(MidenoButtonAction.Close, callback);
            }
        }

        /// <summary>
        /// Open puts the dialog prefab at the given path (under the dialog folder) beside this one;
        /// the other actions lead into the host game's own screens, which this game does not have.
        /// </summary>
        public void DialogCallBack(MidenoDialogAction action, object data)
        {
            if (action != MidenoDialogAction.Open)
            {
                JKDebug.LogError("MidenoDlgView: no host screen for " + action, true);
                return;
            }
            string path = MidenoSingleton<MidenoResourceManager>.Instance.DialogUIPath() + data;
            GameObject prefab = Resources.Load<GameObject>(path);
            if (prefab == null)
            {
                JKDebug.LogError("MidenoDlgView: no dialog " + path, true);
                return;
            }
            GameObject dialog = (GameObject)Instantiate(prefab);
            dialog.transform.SetParent(transform.parent, false);
        }

        protected void MidenoDialogActionCallback(MidenoDialogAction action, object data)
        {
            DialogCallBack(action, data);
        }
    }
}
