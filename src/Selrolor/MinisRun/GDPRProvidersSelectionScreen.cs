/*
 * Dialog that lists ad providers, each with a consent toggle. Becoming visible rewires the
 * select-all, unselect-all and submit buttons, registers the screen as provider-selection listener
 * through a UI entity, and fills the description. SetData then builds the toggles once until
 * hiding destroys them and resets the flag. Every button posts a state entity carrying ValvaTor
 * GDPR flags, and the bulk buttons also flip all toggles locally.
 */
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Selrolor.MinisRun
	{
	public class GDPRProvidersSelectionScreen : BaseDialog, IO7SdkGdprAdProviderSelectionListener
		{
		[SerializeField]
		private Button selectAllButton;

		[SerializeField]
		private Button unSelectAllButton;

		[SerializeField]
		private Button submitButton;

		private readonly List<GDPRToggleItem> toggleItems = new List<GDPRToggleItem>();

		[SerializeField]
		private GameObject togglePrefabGo;

		[SerializeField]
		private Transform parentForToggles;

		[SerializeField] private Button closeButton;

		[SerializeField]
		private TextMeshProUGUI descriptionText;

		private bool isInitialized;

		private StateContext stateContext => Contexts.sharedInstance.state;

		public override ScreenId Id => ScreenId.GDPRProvidersSelectionScreen;

		public override void SetVisible( bool visible )
			{
			base.SetVisible( visible );

			if ( visible )
				{
				// Listeners are removed before adding so repeated showings never stack duplicate
				// handlers.
				selectAllButton.onClick.RemoveAllListeners();
				unSelectAllButton.onClick.RemoveAllListeners();
				submitButton.onClick.RemoveAllListeners();

				selectAllButton.onClick.AddListener( OnSelectAllClicked );
				unSelectAllButton.onClick.AddListener( OnUnSelectedAllClicked );
				submitButton.onClick.AddListener( OnSubmitClicked );

				uiContext.CreateEntity().AddValvaTorGdprAdProviderSelectionListener( this );

				// The close button is hidden during intro time or when the session entity forces
				// GDPR.
				closeButton.gameObject.SetActive( ! ( GameIntroHelper.IsIntroTime() || Contexts.sharedInstance.state.sessionEntity.isValvaTorForceGdpr ) );
				SetDescription();
				}
			else
				{
				isInitialized = false;
				// Hiding destroys the toggles and clears isInitialized, so the next SetData builds
				// them from the new provider list.
				ClearToggles();
				}
			}

		private void SetDescription()
			{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append( I2.Loc.ScriptLocalization.GDPR.GDPR_settings_pref_pre_information + "\n" );
			strBuilder.Append( I2.Loc.ScriptLocalization.GDPR.GDPR_settings_pref_information + "\n" );
			strBuilder.Append( I2.Loc.ScriptLocalization.GDPR.GDPR_pref_scroll_title );
			descriptionText.text         = strBuilder.ToString();
			descriptionText.isRightToLeftText = false;
			}

		private void OnSubmitClicked()
			{
			var gdprSequenceWillToSubmitOnServer = stateContext.CreateEntity();
			// Submit posts a single entity with the request, submit-selection and send flags
			// together.
			gdprSequenceWillToSubmitOnServer.isValvaTorGdprRequest                  = true;
			gdprSequenceWillToSubmitOnServer.isValvaTorGdprAdProvidersSubmitSelection = true;
			gdprSequenceWillToSubmitOnServer.isValvaTorGdprProvidersSendRequest     = true;
			}

		private void OnUnSelectedAllClicked()
			{
			// Toggles flip first, and each toggle item marks its change as bulk, so only this
			// single unselect-all entity is posted rather than one per provider.
			ToggleAll( false );
			var gdprSequenceUpdateAll = stateContext.CreateEntity();
			gdprSequenceUpdateAll.isValvaTorGdprRequest            = true;
			gdprSequenceUpdateAll.isValvaTorGdprAdProvidersUnSelectAll = true;
			}

		private void OnSelectAllClicked()
			{
			ToggleAll( true );
			var gdprSequenceEntity = stateContext.CreateEntity();
			gdprSequenceEntity.isValvaTorGdprRequest          = true;
			gdprSequenceEntity.isValvaTorGdprAdProvidersSelectAll = true;
			}

		private void InitializeToggles( List<AdProvider> providers )
			{
			foreach ( AdProvider adProvider in providers )
				{
				// The clone keeps local layout under parentForToggles and is activated explicitly,
				// so it shows even if the template object is inactive.
				GameObject toggleGo      = Instantiate( togglePrefabGo, parentForToggles, false );
				toggleGo.gameObject.SetActive( true );
				GDPRToggleItem toggleItem = toggleGo.GetComponent<GDPRToggleItem>();
				toggleItems.Add( toggleItem );
				toggleItem.SetToggle( adProvider );
				}
			}

		private void ClearToggles()
			{
			foreach ( GDPRToggleItem toggle in toggleItems )
				{
				Destroy( toggle.gameObject );
				}

			toggleItems.Clear();
			}

		public void SetData( List<AdProvider> providers )
			{
			// Only the first call after showing builds toggles; later calls do nothing until
			// SetVisible(false).
			if ( isInitialized == false )
				{
				InitializeToggles( providers );
				isInitialized = true;
				}
			}

		private void ToggleAll( bool isSelected )
			{
			foreach ( GDPRToggleItem item in toggleItems )
				{
				item.SetToggleState( isSelected );
				}
			}
		}
	}
