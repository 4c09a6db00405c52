/*
 * One provider toggle. SetToggle shows the provider's consent state and name. A user change posts
 * a state entity that enables or disables the provider by id, while a change made through
 * SetToggleState is skipped by a one-shot flag.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
	{
	public class GDPRToggleItem : MonoBehaviour
		{
		[SerializeField]
		private Toggle toggle;

		[SerializeField]
		private TextMeshProUGUI toggleText;

		private AdProvider adProvider;
		private bool isUserChangedBySelectAll;

		private void OnEnable()
			{
			// Start adds the handler only once, so after a disable and re-enable this object's
			// toggle has no handler.
			toggle.onValueChanged.RemoveAllListeners();
			}

		private void Start()
			{
			toggle.onValueChanged.AddListener( OnToggleChanged );
			}

		private void OnToggleChanged( bool isOn )
			{
			if (!isUserChangedBySelectAll)
				{
				StateContext stateContext      = Contexts.sharedInstance.state;
				var          gdprSequenceEntity = stateContext.CreateEntity();
				gdprSequenceEntity.isValvaTorGdprRequest = true;
				gdprSequenceEntity.AddValvaTorGdprEnableAdProvider( adProvider.id, isOn );
				}

			// Reset on every change, so only the change that follows SetToggleState is skipped.
			isUserChangedBySelectAll = false;
			}

		public void SetToggle( AdProvider adProvider )
			{
			this.adProvider = adProvider;
			// Set before Start adds the listener when called right after instantiation, so the
			// initial value posts nothing.
			toggle.isOn = adProvider.IsConsentProvided;
			toggleText.text = adProvider.displayName;
			}

		public void SetToggleState( bool isOn )
			{
			// Marks the change, when there is one, as bulk so no per-partner request is sent for it.
			isUserChangedBySelectAll = toggle.isOn != isOn;
			toggle.isOn = isOn;
			}
		}
	}
