/*
 * First GDPR consent dialog. Accept and decline each post one state entity with flags to select or
 * unselect all ad providers, submit the selection and record the consent choice. The description
 * joins two localized strings and wraps part of the second in a ManagePref link; a press on any
 * link posts an entity that shows the provider selection screen.
 */
using System;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Selrolor.MinisRun
	{
	public class GDPRSelectionScreen : BaseDialog, IPointerDownHandler
		{
		[SerializeField]
		private Button selectedButton;

		[SerializeField]
		private Button declinedButton;

		[SerializeField]
		private TextMeshProUGUI descriptionText;

		private Camera eventCamera;

		private StateContext stateContext => Contexts.sharedInstance.state;

		public override ScreenId Id => ScreenId.GDPRSelectionScreen;

		public override void SetVisible( bool visible )
			{
			base.SetVisible( visible );
			if ( visible )
				{
				// Cleared before re-adding so repeated showings keep one handler per button.
				selectedButton.onClick.RemoveAllListeners();
				declinedButton.onClick.RemoveAllListeners();

				selectedButton.onClick.AddListener( OnSelectedClicked );
				declinedButton.onClick.AddListener( OnDeclinedClicked );
				SetDescription();
				}
			}

		void Start( )
			{
			// Cached for link hit tests; if the canvas has no world camera, OnPointerDown uses
			// Camera.main instead.
			eventCamera = GetComponentInParent<Canvas>().worldCamera;
			}

		private void OnPrivacyAndPolicyClicked()
			{
			// Opens the address from balancing data and posts a separate entity to record the
			// click.
			stateContext.CreateEntity()
			            .AddOpenUrl( stateContext.balancingDataEntity.privacyAndLegacyBalancingData.Data.Privacyadress );
			stateContext.CreateEntity().isPrivacyAndLegalClickedEventToBeSent = true;
			}

		private void OnSelectedClicked()
			{
			var gdprSequenceEntity = stateContext.CreateEntity();
			gdprSequenceEntity.isValvaTorGdprRequest = true;
			gdprSequenceEntity.isValvaTorGdprAdProvidersSelectAll = true;
			gdprSequenceEntity.isValvaTorGdprAdProvidersSubmitSelection = true;
			gdprSequenceEntity.isValvaTorGdprConsentAccepted = true;
			}

		private void OnDeclinedClicked()
			{
			var gdprSequenceEntity = stateContext.CreateEntity();
			gdprSequenceEntity.isValvaTorGdprRequest = true;
			gdprSequenceEntity.isValvaTorGdprAdProvidersUnSelectAll = true;
			gdprSequenceEntity.isValvaTorGdprAdProvidersSubmitSelection = true;
			gdprSequenceEntity.isValvaTorGdprConsentDeclined = true;
			}

		private void SetDescription()
			{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append( I2.Loc.ScriptLocalization.GDPR.GDPR_information + "\n" );
			string linkedString = AppendLinkTag( I2.Loc.ScriptLocalization.GDPR.GDPR_information_partners );
			strBuilder.Append( linkedString );
			descriptionText.text         = strBuilder.ToString();
			descriptionText.isRightToLeftText = false;
			}

		private string AppendLinkTag( string linkedString )
			{
			try
				{
				string htmlString = linkedString;
				// Example: for "See <b>partners</b> now", the text between the first '>' and the
				// next '<' is "partners", which becomes <link="ManagePref"><u>partners</u></link>.
				int startByte = htmlString.IndexOf( ">" );
				int endByte = htmlString.IndexOf( "<", startByte );

				string replaceText = htmlString.Substring( startByte + 1, endByte - startByte - 1 );
				string newText = replaceText.Insert( 0, "<link=\"ManagePref\"><u>" );
				newText = newText.Insert( newText.Length, "</u></link>" );

				// Replace changes every occurrence of that inner text in the string, not only the
				// one between the markers.
				return htmlString.Replace( replaceText, newText );
				}
			catch ( Exception ex )
				{
				// If either marker is missing, IndexOf or Substring throws, and the string is
				// shown without a link.
				Debug.LogWarning( "[GDPRSelectionScreen] AppendLinkTag ex=" + ex.Message + " \nlinkedString=" + linkedString );
				return linkedString;
				}
			}

		public void OnPointerDown( PointerEventData eventData )
			{
			int linkIndex = TMP_TextUtilities.FindIntersectingLink( descriptionText, Input.mousePosition, eventCamera == null ? Camera.main : eventCamera );
			// -1 means the press hit no link in the description.
			if ( linkIndex == -1 ) 
				return;

			ShowProvidersScreen();
			}

		private void ShowProvidersScreen()
			{
			var gdprSequenceEntity = stateContext.CreateEntity();
			gdprSequenceEntity.isValvaTorGdprRequest = true;
			gdprSequenceEntity.isValvaTorGdprShowAdProvidersSelection = true;
			gdprSequenceEntity.isValvaTorGdprConsentPrefSelected = true;
			}
		}
	}
