// Plain stand-in of the Unity engine (written from the callers in src/): ParticleSystem that plays for its stand-in duration, with the module values the callers set.
namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's ParticleSystem with no particles. The module structs only write values into
    /// the serialized fields. Advance gets each frame's time, starts a play-on-awake system once,
    /// and stops a non-looping one when its time reaches the duration.
    /// </summary>
    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear,
        StopEmitting
    }

    public enum ParticleSystemGradientMode
    {
        Color,
        Gradient,
        TwoColors,
        TwoGradients,
        RandomColor
    }

    // No particles: a played system runs for its duration ("m_Duration", one second unless the prefab
    // says) at simulationSpeed, and then stops unless it loops. With "m_PlayOnAwake" (the default)
    // it starts in its first frame in the scene.
    public sealed class ParticleSystem : Component
    {
        [SerializeField]
        float m_Duration = 1f;
        [SerializeField]
        bool m_Looping;
        [SerializeField]
        bool m_PlayOnAwake = true;
        [SerializeField]
        float m_SimulationSpeed = 1f;
        [SerializeField]
        MinMaxCurve m_StartSpeed = new MinMaxCurve(5f);
        [SerializeField]
        MinMaxGradient m_StartColor = new MinMaxGradient { color = Color.white };
        [SerializeField]
        MinMaxCurve m_RateOverTime = new MinMaxCurve(10f);
        [SerializeField]
        Vector3 m_ShapeRotation;
        bool m_Awoken;
        bool m_Playing;
        bool m_Paused;
        float m_Time;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);

        public bool isStopped => !m_Playing && !m_Paused;

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (!p.m_Paused)
                    p.m_Time = 0f;
                p.m_Playing = true;
                p.m_Paused = false;
                p.m_Awoken = true;
            }
        }

        public void Stop() => Stop(true);

        /// <summary>
        /// stopBehavior is ignored, so both values stop every system at once; in Unity,
        /// StopEmittingAndClear also removes the live particles.
        /// </summary>
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                p.m_Playing = false;
                p.m_Paused = false;
            }
        }

        /// <summary>
        /// Only this system is paused, unlike Unity, whose Pause() also pauses the children by
        /// default.
        /// </summary>
        public void Pause()
        {
            if (m_Playing)
            {
                m_Playing = false;
                m_Paused = true;
            }
        }

        // No particles are kept, so there is nothing to clear.
        public void Clear()
        {
        }

        ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        internal void Advance(float deltaTime)
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                if (m_PlayOnAwake)
                    Play(false);
            }
            if (!m_Playing)
                return;
            m_Time += deltaTime * m_SimulationSpeed;
            if (!m_Looping && m_Time >= m_Duration)
                m_Playing = false;
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system) => m_System = system;

            public float simulationSpeed
            {
                get => m_System.m_SimulationSpeed;
                set => m_System.m_SimulationSpeed = value;
            }

            public bool loop
            {
                set => m_System.m_Looping = value;
            }

            public MinMaxCurve startSpeed
            {
                set => m_System.m_StartSpeed = value;
            }

            public MinMaxGradient startColor
            {
                set => m_System.m_StartColor = value;
            }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system) => m_System = system;

            public MinMaxCurve rateOverTime
            {
                set => m_System.m_RateOverTime = value;
            }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem m_System;

            internal ShapeModule(ParticleSystem system) => m_System = system;

            public Vector3 rotation
            {
                set => m_System.m_ShapeRotation = value;
            }
        }

        public struct MinMaxCurve
        {
            float m_Constant;

            public MinMaxCurve(float constant) => m_Constant = constant;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get; set; }
            public Gradient gradient { get; set; }
        }
    }
}
