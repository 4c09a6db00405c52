/*
 * Invokes the onChinaBuild event once in Start when ChinaHelper reports a China build; otherwise
 * it does nothing.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Selrolor.MinisRun
{
    public class ChinaSwitch : MonoBehaviour
    {
        [SerializeField] private UnityEvent onChinaBuild;
        private void Start()
        {
            if (!ChinaHelper.IsChinaBuild())
            {
                return;
            }
            
            onChinaBuild.Invoke();
        }
    }
}
