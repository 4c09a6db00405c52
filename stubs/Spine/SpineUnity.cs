// Working replacement of the Spine runtime for Unity (written from the callers in src/): the skeleton components, whose tracks advance with the frame's Time.deltaTime.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public interface IAnimationStateComponent
    {
        AnimationState AnimationState { get; }
    }

    public class SkeletonAnimation : MonoBehaviour, IAnimationStateComponent
    {
        AnimationState m_State;

        public AnimationState AnimationState => m_State ?? (m_State = new AnimationState(new AnimationStateData(new SkeletonData())));

        void Update() => AnimationState.Update(Time.deltaTime);
    }

    // A UI graphic; freeze stops the animation where it is.
    public class SkeletonGraphic : MaskableGraphic, IAnimationStateComponent
    {
        public bool freeze;
        AnimationState m_State;

        public AnimationState AnimationState => m_State ?? (m_State = new AnimationState(new AnimationStateData(new SkeletonData())));

        void Update()
        {
            if (!freeze)
                AnimationState.Update(Time.deltaTime);
        }
    }
}
