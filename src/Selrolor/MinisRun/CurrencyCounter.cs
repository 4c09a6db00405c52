/*
 * Currency display that lazily caches its RectTransform and its required TextCounterEffect. It can
 * switch into a button mode in which a click runs a given action and a plus icon shows.
 */
using Selrolor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
  [RequireComponent(typeof(TextCounterEffect))]
  public class CurrencyCounter : BaseUI
  {
    public RectTransform Icon;
    [SerializeField]
    private GameObject _plusIcon;
    private TextCounterEffect _counterEffect;
    private RectTransform _counterRT;
    private Button _button;

    protected override void Awake()
    {
      // The Button is optional; without one, button mode only toggles the plus icon.
      this._button = this.GetComponent<Button>();
    }

    public RectTransform CounterRT
    {
      get
      {
        if ((Object) this._counterRT == (Object) null)
          this._counterRT = this.GetComponent<RectTransform>();
        return this._counterRT;
      }
    }

    public TextCounterEffect CounterEffect
    {
      get
      {
        if ((Object) this._counterEffect == (Object) null)
          this._counterEffect = this.GetComponent<TextCounterEffect>();
        return this._counterEffect;
      }
    }

    public void TurnOnButtonMode(UnityAction action)
    {
      if ((Object) this._button != (Object) null)
      {
        this._button.enabled = true;
        // Listeners accumulate, so turning button mode on twice without turning it off runs the
        // action twice per click.
        this._button.onClick.AddListener(action);
      }
      this._plusIcon.SetActive(true);
    }

    public void TurnOffButtonMode()
    {
      if ((Object) this._button != (Object) null)
      {
        this._button.enabled = false;
        this._button.onClick.RemoveAllListeners();
      }
      this._plusIcon.SetActive(false);
    }
  }
}
