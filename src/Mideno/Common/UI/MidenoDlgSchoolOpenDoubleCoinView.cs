/*
 * Binds the serialized receive button to Confirm before the base registration, so its clicks reach
 * the controller's Confirm case.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenDoubleCoinView : MidenoDlgView
    {
        
        [SerializeField]
        protected MidenoButtonBase receiveButton;
       
        public MidenoDlgSchoolOpenDoubleCoinView()
        {
        }
        
        public override void RegisterButton(MidenoButtonActionCallback callback)
        {
            receiveButton.RegisterClick(MidenoButtonAction.Confirm, callback);
          
            base.RegisterButton(callback);
        }

    }
}
