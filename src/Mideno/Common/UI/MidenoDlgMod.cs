using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// The model of a dialog: its controller calls StartInit when the dialog starts.
    /// </summary>
    public abstract class MidenoDlgMod : MonoBehaviour
    {
        public virtual void StartInit()
        {
        }
    }
}
