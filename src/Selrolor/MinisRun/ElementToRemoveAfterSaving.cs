using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Marker type; its subclasses tag editor-only helper objects.
    /// </summary>
    public class ElementToRemoveAfterSaving : MonoBehaviour
    {

    }
}
