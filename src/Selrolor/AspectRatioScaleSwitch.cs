/*
 * Applies one of two uniform scales to each listed transform, using the lower scale on screens
 * narrower than the configured aspect ratio plus 0.1. It runs on Awake, in the editor too, and
 * again whenever an element is added.
 */
using UnityEngine;

namespace Selrolor
{
  [ExecuteInEditMode]
  public class AspectRatioScaleSwitch : MonoBehaviour
  {
    [SerializeField]
    private Vector2 aspectToSwitch;
    [SerializeField]
    private AspectRatioScaleSwitch.ElementToScale[] elementsToScale;

    private void Awake()
    {
      if (this.elementsToScale == null)
        return;
      bool flag = this.IsLowAspectRatio();
      foreach (AspectRatioScaleSwitch.ElementToScale elementToScale in this.elementsToScale)
      {
        if (!((Object) null == (Object) elementToScale.Target))
        {
          float num = flag ? elementToScale.LowerScale : elementToScale.NormalScale;
          elementToScale.Target.localScale = new Vector3(num, num, num);
        }
      }
    }

    private bool IsLowAspectRatio()
    {
      // E.g. aspectToSwitch (16, 9) gives 1.78 + 0.1 = 1.88, so a 1920x1080 screen (1.78) counts
      // as low, while 2340x1080 (2.17) does not.
      return (float) Screen.width / (float) Screen.height < (float) this.aspectToSwitch.x / (float) this.aspectToSwitch.y + 0.1f;
    }

    public void AddNewElement(AspectRatioScaleSwitch.ElementToScale newElement)
    {
      AspectRatioScaleSwitch.ElementToScale[] elementToScaleArray = new AspectRatioScaleSwitch.ElementToScale[this.elementsToScale.Length + 1];
      for (int index = 0; index < this.elementsToScale.Length; ++index)
        elementToScaleArray[index] = this.elementsToScale[index];
      elementToScaleArray[this.elementsToScale.Length] = newElement;
      this.elementsToScale = elementToScaleArray;
      // Re-runs Awake so every element, the new one included, gets its scale at once.
      this.Awake();
    }

    [System.Serializable]
    public class ElementToScale
    {
      public Transform Target;
      public float NormalScale;
      public float LowerScale;
    }
  }
}
