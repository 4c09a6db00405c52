using UnityEngine;

/// <summary>
/// Base of the UI behaviours. Awake caches the RectTransform and runs Setup once; a screen shows
/// and hides through SetVisible, and SetData receives the setup entity that carries the responses
/// to its data requests.
/// </summary>
public abstract class BaseUI : Sirenix.OdinInspector.SerializedMonoBehaviour
{
  protected RectTransform rectTransform;

  protected virtual void Awake()
  {
    this.rectTransform = this.transform as RectTransform;
    this.Setup();
  }

  protected virtual void Setup()
  {
  }

  public virtual void SetVisible(bool visible)
  {
    this.gameObject.SetActive(visible);
  }

  /// <summary>
  /// Called with null, or with an entity that holds only the responses that were asked for.
  /// </summary>
  public virtual void SetData(UIEntity parameters)
  {
  }

  /// <summary>
  /// The component of type T on the child at path below this object, or null.
  /// </summary>
  protected T GetUIComponent<T>(string path) where T : Component
  {
    Transform child = this.transform.Find(path);
    return child != null ? child.GetComponent<T>() : null;
  }
}
