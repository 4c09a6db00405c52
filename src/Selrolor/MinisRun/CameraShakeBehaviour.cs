/*
 * Shakes the camera transform with position punches whose vector, duration, vibrato and elasticity
 * come from visual feedback settings read in Start. Obstacle hits use one vector, and landings and
 * big-foot stomps use another. Before a new punch starts, any running punch is forced to its end.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CameraShakeBehaviour : MonoBehaviour, IObstacleHitListener, IPlayerLandListener, IBigFootStompListener
    {
        [SerializeField] private Transform MainCamera = null;

        private Tweener obstaclePunchTweener = null;
        private Tweener landingPunchTweener = null;
        private SettingsVisualFeedbackSO visualFeedbackSettings;
        
        void Start()
        {
            var go = Contexts.sharedInstance.game.CreateEntity();
            go.AddObstacleHitListener(this);
            go.AddPlayerLandListener(this);
            go.AddBigFootStompListener(this);
            visualFeedbackSettings = SettingsService.GetSetting<SettingsVisualFeedbackSO>();
        }

        public void UpdateView()
        {
            StopExistingTweens();
            // The OnComplete callback nulls the field, so a non-null reference means this punch is
            // still playing.
            obstaclePunchTweener = MainCamera.DOPunchPosition(visualFeedbackSettings.ObstaclePunchVector, visualFeedbackSettings.PunchDuration, visualFeedbackSettings.PunchVibrato, visualFeedbackSettings.PunchElasticity).OnComplete(() => obstaclePunchTweener = null);
        }

        public void OnPlayerLand()
        {
            StopExistingTweens();
            landingPunchTweener = MainCamera.DOPunchPosition(visualFeedbackSettings.LandingPunchVector, visualFeedbackSettings.PunchDuration, visualFeedbackSettings.PunchVibrato, visualFeedbackSettings.PunchElasticity).OnComplete(()=> landingPunchTweener = null);
        }

        private void StopExistingTweens()
        {
            if (landingPunchTweener != null)
            {
                // Completing with callbacks snaps the punch to its end, which is the camera's
                // starting position, and runs the OnComplete that nulls the field. The next punch
                // therefore starts from rest instead of from an offset.
                landingPunchTweener.Complete(true);
            }

            if (obstaclePunchTweener != null)
            {
                obstaclePunchTweener.Complete(true);
            }
        }

        public void OnBigFootStomp(GameEntity entity)
        {
            // A stomp reuses the landing punch.
            OnPlayerLand();
        }
    }
}
