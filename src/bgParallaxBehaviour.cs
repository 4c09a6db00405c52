using Selrolor.MinisRun;
using UnityEngine;

/// <summary>
/// The run's scrolling background: the current land's three parallax layers and, while a new land
/// slides in behind a mask, the next land's layers drawn above them. Once the mask has passed,
/// the old layers are cleared and the new ones become current.
/// </summary>
public class bgParallaxBehaviour : MonoBehaviour
{
    [SerializeField]
    private ParallaxLayersCollection currentLayers;
    [SerializeField]
    private ParallaxLayersCollection nextLayers;
    /// <summary>
    /// How much higher each new land is sorted than the one it replaces.
    /// </summary>
    [SerializeField]
    private int sortingOrderStep = 10;

    /// <summary>
    /// The camera's local position when the layers were set; from then on the background follows
    /// the camera's moves away from it.
    /// </summary>
    public Vector3 cameraPos;

    private Vector3 startPosition;
    private int sortingOrderOffset;
    private bool isSetUp;

    private void Awake()
    {
        startPosition = transform.localPosition;
        currentLayers.Init(transform, OnNextLayersShown);
        nextLayers.Init(transform, OnNextLayersShown);
    }

    public void SetLayers(Transform backLayer, Transform middleLayer, Transform frontLayer)
    {
        currentLayers.SetLayers(backLayer, middleLayer, frontLayer);
        isSetUp = true;
    }

    /// <summary>
    /// positionX is the world x from where the new land is shown.
    /// </summary>
    public void ReplaceLayers(Transform backLayer, Transform middleLayer, Transform frontLayer, float positionX)
    {
        nextLayers.SetLayers(backLayer, middleLayer, frontLayer);
        sortingOrderOffset += sortingOrderStep;
        nextLayers.SetSortingOrderOffset(sortingOrderOffset);
        nextLayers.SetPositionOffset(positionX);
    }

    private void LateUpdate()
    {
        if (isSetUp && Camera.main != null)
        {
            transform.localPosition = startPosition + (Camera.main.transform.localPosition - cameraPos);
        }

        currentLayers.UpdateParallax();
        nextLayers.UpdateParallax();
    }

    private void OnNextLayersShown()
    {
        currentLayers.Clear();
        ParallaxLayersCollection shown = nextLayers;
        nextLayers = currentLayers;
        currentLayers = shown;
    }
}
