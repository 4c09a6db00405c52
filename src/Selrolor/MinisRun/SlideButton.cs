/*
 * Turns the base button's hooks into slide input. Both the press and each held frame create a
 * slide input entity, unless paused. A release creates a slide-stop entity, but only after a slide
 * input was actually sent.
 */
namespace Selrolor.MinisRun
{
    public class SlideButton : ActionButton
    {
        private bool isSliding = false;

        protected override void OnHold() { ContinueSlide(); }

        protected override void OnPress() { ContinueSlide(); }

        protected override void OnUnPress() { StopSlide(); }

        private void ContinueSlide()
        {
            if(IsPaused)
                return;
            
            InputEntity e = Contexts.sharedInstance.input.CreateEntity();
            e.isInput = true;
            e.isInputSlide = true;
            isSliding = true;
        }

        private void StopSlide()
        {
            if (!isSliding)
                return;

            ForceStopSlide();
        }

        /// <summary>
        /// Sends a stop unconditionally. It also clears IsPressed so that Update stops emitting
        /// slide input until the next press.
        /// </summary>
        public void ForceStopSlide()
        {
            InputEntity e = Contexts.sharedInstance.input.CreateEntity();
            e.isInput = true;
            e.isInputSlideStop = true;
            IsPressed = false;
            isSliding = false;
        }

        /// <summary>
        /// Unlike the base class, this keeps the Button interactable. isSliding survives a pause,
        /// so a later release still sends the stop.
        /// </summary>
        public override void OnPause(bool paused, float timescale)
        {
            IsPaused = paused;

            if (paused)
                IsPressed = false;
        }
    }
}
