/*
 * Extends the UI Button with an onHold event. A left press on an active, interactable button sets
 * a hold flag, Update invokes onHold every frame while the flag is set, and pointer-up clears it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class HoldableButton : Button
{
  private bool _isHolding;
  [FormerlySerializedAs("onHold")]
  [SerializeField]
  private Button.ButtonClickedEvent m_OnHold = new Button.ButtonClickedEvent();

  public Button.ButtonClickedEvent onHold
  {
    get
    {
      return this.m_OnHold;
    }
    set
    {
      this.m_OnHold = value;
    }
  }

  public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
  {
    base.OnPointerDown(eventData);
    this._isHolding = eventData.button == UnityEngine.EventSystems.PointerEventData.InputButton.Left && this.IsActive() && this.IsInteractable();
  }

  public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
  {
    base.OnPointerUp(eventData);
    this._isHolding = false;
  }

  private void Update()
  {
    if (!this._isHolding)
      return;
    // Invoked once per frame, so at 60 frames a second listeners run about 60 times a second.
    this.m_OnHold.Invoke();
  }

  [Serializable]
  public class ButtonHoldEvent : UnityEvent
  {
  }
}
