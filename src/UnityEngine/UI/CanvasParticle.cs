/*
 * Holds the per-particle state for a canvas particle effect, grouping motion, lifetime, rotation,
 * colour and texture-animation values in public fields with no methods, so the code that updates
 * particles reads and writes them directly.
 */
namespace UnityEngine.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	public class CanvasParticle
	{
        //Movement Properties
        public Vector2 ParticlePosition;
		public float ParticleSize;
		public float ParticleRandomSize;
		public Vector2 ParticleVelocity;
		public Vector2[] ParticleVertices;
		public CanvasParticleEmitter ParticleEmiter;

        //Time To Live Properties
        public float ParticleLife;
		public float ParticleTotalLife;

        //Rotate Properties
        public float ParicleRotation;
		public float ParticleSpinVel;

        //ColorProperties
        public Color ParticleColor;
		public Color ParticleOriginalColor;
		public float ParticleAlpha;

        //Texture properties
        public Texture ParticleTexture;
		public List<Texture> ParticleTextureAnim;
		public int ParticleTextureFrame;
		public int ParticleTextureFrameRate;
		public float ParticleAnimTime;
	}
}
