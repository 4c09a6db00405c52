/*
 * Drives a special-offer button from a UI entity's offers response. With no offers the holder is
 * hidden; otherwise the first offer's end time feeds a countdown and its prefab is placed inside
 * the button. Clicking creates a UI action entity carrying the offer id and the button's
 * RectTransform, and sets MidenoUIGlobal.IsSpecialOfferEnter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
  [Serializable]
  public class SpecialOfferButton
  {
    [SerializeField]
    private GameObject holderObjet;
    [SerializeField]
    private CountDownTimerView timerView;
    [SerializeField]
    private RectTransform offerPrefabHolder;
    [SerializeField]
    private Button button;
    private SpecialOfferState offer;
    private GameObject offerInside;

    public void SetData(UIEntity uiEntity)
    {
      List<SpecialOfferState> offers = uiEntity.uISpecialOffersResponse.Offers;
      if (offers.Count <= 0)
      {
        this.holderObjet.SetActive(false);
      }
      else
      {
        this.offer = offers[0];
        this.holderObjet.SetActive(true);
        // Cleared first so repeated SetData calls leave exactly one click listener.
        this.button.onClick.RemoveAllListeners();
        this.button.onClick.AddListener(new UnityAction(this.ButtonClicked));
        this.timerView.Setup(DateTimeHelper.UnixTimestampToDateTime(this.offer.offerEndTime), (Action) null);
        GameObject buttonPrefab = SpecialOffersHelper.GetButtonPrefab(this.offer.offerId);
        // Replaces the content built by a previous SetData instead of stacking it.
        if (this.offerInside != null)
          UnityEngine.Object.Destroy(this.offerInside);
        this.offerInside = UnityEngine.Object.Instantiate<GameObject>(buttonPrefab, this.offerPrefabHolder, false);
      }
    }

    public void openOffer()
    {
      UIEntity entity = Contexts.sharedInstance.uI.CreateEntity();
      entity.isUIAction = true;
      // Same as a click, but always passes offer id 0 instead of the current offer's id.
      entity.AddUISpecialOfferBought(0, this.button.GetComponent<RectTransform>());
      MidenoUIGlobal.IsSpecialOfferEnter = true;
    }

    private void ButtonClicked()
    {
      UIEntity entity = Contexts.sharedInstance.uI.CreateEntity();
      entity.isUIAction = true;
      entity.AddUISpecialOfferBought(this.offer.offerId, this.button.GetComponent<RectTransform>());
      MidenoUIGlobal.IsSpecialOfferEnter = true;
    }
  }
}
