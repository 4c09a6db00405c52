// Working replacement of the Spine runtime (written from the callers in src/): animation tracks that run on the stand-in clock; with no skeleton art, every animation name exists and lasts one second.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        internal readonly string m_Name;
        internal readonly float m_Duration;

        internal Animation(string name, float duration)
        {
            m_Name = name;
            m_Duration = duration;
        }
    }

    // The art that would list the animations is missing: any name is found, lasting one second.
    public class SkeletonData
    {
        readonly Dictionary<string, Animation> m_Animations = new Dictionary<string, Animation>();

        public Animation FindAnimation(string animationName)
        {
            if (string.IsNullOrEmpty(animationName))
                return null;
            if (!m_Animations.TryGetValue(animationName, out Animation animation))
                m_Animations[animationName] = animation = new Animation(animationName, 1f);
            return animation;
        }
    }

    public class AnimationStateData
    {
        readonly SkeletonData m_SkeletonData;

        public AnimationStateData(SkeletonData skeletonData) => m_SkeletonData = skeletonData;

        public SkeletonData SkeletonData => m_SkeletonData;
    }

    public class EventData
    {
        public string Name { get; set; }
    }

    public class Event
    {
        public EventData Data { get; set; }
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

    // Complete is raised each time the animation reaches its end (each loop when looping); End when
    // another animation replaces it on its track.
    public class TrackEntry
    {
        readonly Animation m_Animation;
        readonly bool m_Loop;
        float m_TrackTime;

        internal TrackEntry(Animation animation, bool loop)
        {
            m_Animation = animation;
            m_Loop = loop;
        }

        public event TrackEntryDelegate Complete;
        public event TrackEntryDelegate End;

        public float TimeScale { get; set; } = 1f;

        public float timeScale
        {
            get => TimeScale;
            set => TimeScale = value;
        }

        internal void Advance(float delta)
        {
            float duration = m_Animation.m_Duration;
            float before = m_TrackTime;
            m_TrackTime += delta * TimeScale;
            if (duration <= 0f || delta <= 0f)
                return;
            int loops = (int)(m_TrackTime / duration) - (int)(before / duration);
            if (!m_Loop)
                loops = before < duration && m_TrackTime >= duration ? 1 : 0;
            for (int i = 0; i < loops; i++)
                Complete?.Invoke(this);
        }

        internal void Ended() => End?.Invoke(this);
    }

    // Advanced by its component once a frame.
    public class AnimationState
    {
        readonly AnimationStateData m_Data;
        readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();

        public AnimationState(AnimationStateData data) => m_Data = data;

        public AnimationStateData Data => m_Data;

        // Raised for the events keyed in an animation; with no art no animation has any.
        public event TrackEntryEventDelegate Event;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) =>
            SetAnimation(trackIndex, m_Data.SkeletonData.FindAnimation(animationName), loop);

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            if (m_Tracks.TryGetValue(trackIndex, out TrackEntry current))
                current.Ended();
            var entry = new TrackEntry(animation ?? new Animation("", 0f), loop);
            m_Tracks[trackIndex] = entry;
            return entry;
        }

        public void Update(float delta)
        {
            foreach (TrackEntry entry in new List<TrackEntry>(m_Tracks.Values))
                entry.Advance(delta);
        }
    }
}
