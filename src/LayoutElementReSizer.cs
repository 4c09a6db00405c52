/*
 * Sets a LayoutElement's preferred width and height from one Vector2, so layout groups size this
 * object to it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LayoutElement))]
public class LayoutElementReSizer : MonoBehaviour
{
    private LayoutElement layoutElement;

    public void SetElementSize(Vector2 layoutSize)
    {
        // Cached on first call; RequireComponent guarantees the LayoutElement exists.
        if (layoutElement == null)
        {
            layoutElement = GetComponent<LayoutElement>();
        }

        layoutElement.preferredWidth = layoutSize.x;
        layoutElement.preferredHeight = layoutSize.y;
    }
}
