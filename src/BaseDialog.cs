/*
 * Base for dialogs identified by a ScreenId: Setup makes a dialog clickable, and each SetVisible
 * call sets IsClickable to the new visibility and moves the dialog last among its siblings, so it
 * draws above them.
 */
using UnityEngine;

public abstract class BaseDialog : BaseUI
{
  public bool IsClickable { get; protected set; }

  protected UIContext uiContext
  {
    get
    {
      return Contexts.sharedInstance.uI;
    }
  }

  public abstract ScreenId Id { get; }

  protected override void Setup()
  {
    base.Setup();
    this.IsClickable = true;
  }

  public GameObject GetGameObject()
  {
    return this.gameObject;
  }

  public virtual RectTransform GetLastFocusElement()
  {
    return this.transform as RectTransform;
  }

  public override void SetVisible(bool visible)
  {
    base.SetVisible(visible);
    this.IsClickable = visible;
    this.transform.SetAsLastSibling();
  }
}
