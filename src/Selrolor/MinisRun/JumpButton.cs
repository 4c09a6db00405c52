/*
 * Turns the base button's hooks into jump input. A press creates a buffered jump input entity,
 * unless the button is paused. Each held frame creates a separate "up" input entity.
 */
namespace Selrolor.MinisRun
{
    public class JumpButton : ActionButton
    {
        private bool isPressing = false;

        protected override void OnHold() { KeepPressing(); }

        protected override void OnPress() { Jump(); }

        protected override void OnUnPress() { StopPressing(); }

        private void Jump()
        {
            if(IsPaused)
                return;
            
            InputEntity e = Contexts.sharedInstance.input.CreateEntity();
            e.isInput = true;
            e.isInputJump = true;
            // The buffer length comes from global settings.
            e.AddBuffer(SettingsService.SettingsSO.JumpBufferDuration);
        }

        private void KeepPressing()
        {
            // This creates a new entity on every frame the button is held.
            InputEntity e = Contexts.sharedInstance.input.CreateEntity();
            e.isInput = true;
            e.isInputUp = true;
            isPressing = true;
        }

        private void StopPressing()
        {
            isPressing = false;
        }
    }
}
