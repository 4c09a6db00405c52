// Working replacement of the UI particles plugin's emitter (written from the callers in src/): with no particle art, an emission lasts one second of game time.
namespace UnityEngine.UI
{
    public class CanvasParticleEmitter : MonoBehaviour
    {
        public float Duration = 1f;
        bool m_Emitting;
        float m_Until;

        public void StartEmitter()
        {
            m_Emitting = true;
            m_Until = Time.time + Duration;
        }

        public void StopEmitter() => m_Emitting = false;

        public void RestartEmitter()
        {
            DeleteAllParticles();
            StartEmitter();
        }

        public void DeleteAllParticles() => m_Emitting = false;

        void Update()
        {
            if (m_Emitting && Time.time >= m_Until)
                m_Emitting = false;
        }
    }
}
