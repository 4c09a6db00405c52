/*
 * Exposes an Inspector-assigned particle system array through a read-only property.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ParticlesHolder : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem[] particleSystems;
        public ParticleSystem[] ParticleSystems { get { return particleSystems; } }
    }
}
