namespace Selrolor.MinisRun
{
    /// <summary>
    /// Plays a character's animations on a given screen type: its default and random extras, or
    /// one forced animation.
    /// </summary>
    public interface IAnimatorController
    {
        void Init(int charIndex, ScreenType screenType);

        void ForceAnimation(int charIndex, CharAnimationType animType);

        CharAnimationType GetCurrentAnimation();
    }
}
