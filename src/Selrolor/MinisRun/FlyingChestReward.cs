/*
 * Drives one spawned chest icon along a curved path. Fly must be called once after instantiation,
 * because it loads the HUD settings that Animate reads. A single sequence moves the icon along a
 * six-point path, scales it up and back down, fires the end callback partway through the flight
 * and destroys the object when the sequence finishes. On every update, particle direction and
 * speed follow the icon's displacement from the start.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class FlyingChestReward : MonoBehaviour
    {
        // ACTUAL CHEST ICON
        [SerializeField] private Image chestIcon;
        
        // PARTICLES
        [SerializeField] private ParticleSystem particles;
        
        // SETTINGS REFERENCE
        private SettingsIngameHUDSO settingsSO;
        
        // CALLBACK FOR FLY END
        private Action onEndCallback;
        
        // POSITIONS
        private Vector3 startPos;
        private Vector3 middlePos;
        private Vector3 endPos;

        public void Fly(Vector3 _startPos, Vector3 _endPos, Vector3 _middlePos, Rarity rarity, Action _OnEndCallback)
        {
            settingsSO = SettingsService.GetSetting<SettingsIngameHUDSO>();
            
            startPos = _startPos;
            endPos = _endPos;
            middlePos = _middlePos;
            onEndCallback = _OnEndCallback;
            
            // The prefab scale is doubled first, but the later scale tweens target absolute values
            // (ChestMaxScale, then 1).
            transform.localScale *= 2;
            
            SetIcon(rarity);
            Animate();
        }

        private void SetIcon(Rarity rarity)
        {
            chestIcon.sprite = ChestHelper.GetIngameChestImage(rarity);
        }

        private void Animate()
        {
            Vector3[] path = GetTrajectory();

            var sequence = DOTween.Sequence();

            // The path takes 2×ChestFlyTimelength. Scale-up starts at 0 and lasts
            // ChestScaleUpTime×length, and scale-down starts exactly when scale-up ends. With a
            // length of 1 the callback fires at 1.25 s, before the 2 s path ends.
            sequence.Append(transform.DOPath(path, settingsSO.ChestFlyTimelength * 2, PathType.CatmullRom, PathMode.Full3D, 10));
            sequence.Insert(0, transform.DOScale(settingsSO.ChestMaxScale, settingsSO.ChestScaleUpTime * settingsSO.ChestFlyTimelength));
            sequence.Insert(settingsSO.ChestScaleUpTime * settingsSO.ChestFlyTimelength, transform.DOScale(1, settingsSO.ChestScaleDownTime * settingsSO.ChestFlyTimelength));

            sequence.InsertCallback(1.25f * settingsSO.ChestFlyTimelength, EndAnimation);
            sequence.OnComplete(() => Destroy(gameObject));
            // The custom curve eases the whole sequence, so every inserted timing is remapped
            // through it.
            sequence.SetEase(settingsSO.ChestFlyAnimationCurve);
            sequence.OnUpdate(UpdateParticles);
        }

        private void UpdateParticles()
        {
            Vector3 dirVec = transform.position - startPos;
            Vector3 normal = dirVec.normalized;

            // The angle is taken from vertical (x over y), and negating it turns the emitter shape
            // to follow the travel direction.
            float angle = Mathf.Atan(normal.x / normal.y) * Mathf.Rad2Deg;
            
            var shapeModule = particles.shape;
            shapeModule.rotation = new Vector3(0, 0, -angle);

            var mainModule = particles.main;
            // Lerp clamps its parameter, so the start speed reaches -250 once the icon is 1 unit
            // from its start and stays there. The negative speed emits particles backwards.
            mainModule.startSpeed = Mathf.Lerp(-50, -250, dirVec.magnitude);
            
            var emissionModule = particles.emission;
            emissionModule.rateOverTime = new ParticleSystem.MinMaxCurve(settingsSO.ChestParticlesAmount);
        }

        private void EndAnimation()
        {
            if (onEndCallback != null)
                onEndCallback();
        }

        private Vector3[] GetTrajectory()
        {
            var firstArc = middlePos - startPos;
            var secondArc = endPos - middlePos;
            
            // The inner points pull y ahead of x, which bows the curve. For example, with middle
            // (0,0) and end (10,10), the second-arc points are (1.5,5) and (5,8). The offsets
            // carry z 0, so they keep the anchors' z.
            Vector3[] path =
            {
                startPos,
                startPos + new Vector3(firstArc.x * .5f, firstArc.y * 0.4f),
                middlePos,
                middlePos + new Vector3(secondArc.x * 0.15f, secondArc.y * 0.5f),
                middlePos + new Vector3(secondArc.x * 0.5f, secondArc.y * 0.8f),
                endPos
            };
            
            return path;
        }
    }
}
