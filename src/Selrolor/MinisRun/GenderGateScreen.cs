/*
 * Casts the int from the UI to a gender enum, logs it when logging is enabled, and posts it on a
 * new state entity.
 */
using VALVATOR;

namespace Selrolor.MinisRun
	{
	public class GenderGateScreen : BaseScreen
		{
		public override ScreenId Id => ScreenId.GenderGateScreen;

		public void GenderSelected( int gender )
			{
			VALVATORGateManager.Gender genderEnum = (VALVATORGateManager.Gender)gender;
			if ( VALVATORBase.VALVATOR_LOG ) UnityEngine.Debug.Log( genderEnum );

			var genderGateEvent = Contexts.sharedInstance.state.CreateEntity();
			genderGateEvent.AddValvaTorGenderGateSelected( genderEnum );
			}
		}
	}
