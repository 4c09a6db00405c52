/*
 * Tags a GameObject with a string id that can be read and changed at runtime through TargetId.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class TutorialTarget : MonoBehaviour
    {
        [SerializeField] private string targetId;

        public string TargetId
        {
            get => targetId;
            set => targetId = value;
        }
    }
}
