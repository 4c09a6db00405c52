/*
 * Fills a text field with an underlined, localized privacy link. On a pointer press, it posts
 * state entities that open the privacy URL and record the click. The camera object named UICamera
 * is looked up in Awake, and without it presses do nothing.
 */
using System.Text;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Selrolor.MinisRun
	{
	public class GDPRPrivacyPolicy : MonoBehaviour, IPointerDownHandler
		{
		[SerializeField]
		private TextMeshProUGUI privacyText;

		private Camera uiCamera;

		private void Awake()
			{
			GameObject uiCameraGo = GameObject.Find("UICamera");
			if (uiCameraGo != null) 
				uiCamera = uiCameraGo.GetComponent<Camera>();
			}

		private void OnEnable()
			{
			if ( privacyText == null ) 
				privacyText = GetComponent<TextMeshProUGUI>();

			if ( privacyText == null ) 
				return;

			SetPrivacyPolicy();
			}

		public void OnPointerDown( PointerEventData eventData )
			{
			if ( uiCamera == null ) 
				return;

			// linkIndex is not used, so the entities below are posted whether or not the press hit
			// the link.
			int linkIndex = TMP_TextUtilities.FindIntersectingLink( privacyText, Input.mousePosition, uiCamera );
			var stateContext = Contexts.sharedInstance.state;
			stateContext.CreateEntity().isOpenPrivacyUrl = true;
			stateContext.CreateEntity().isPrivacyAndLegalClickedEventToBeSent = true;
			}

		private void SetPrivacyPolicy()
			{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append( "<link=\"privacy\"><u>" );
			strBuilder.Append( ScriptLocalization.GDPR.GDPR_learn_privacy );
			strBuilder.Append( "</u></link> " );
			privacyText.text = strBuilder.ToString();
			}
		}
	}
