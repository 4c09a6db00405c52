/*
 * Debug panel that, while toggled on, shows a smoothed FPS value, the current endless stage and
 * part name, and the world speed, refreshing all three every Update. It learns the next part index
 * from endless part change callbacks. Start destroys this game object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Selrolor.MinisRun
{
    public class IngameCheats : MonoBehaviour, IEndlessCurrentPartListener
    {
        [SerializeField] private Button enableButton;
        [SerializeField] private GameObject cheatsHolder;
        
        [Header("Fps counter")]
        [SerializeField] private TextMeshProUGUI fpsCounterText;

        [Header("Endless display")]
        [SerializeField] private TextMeshProUGUI partNameText;
        
        [Header("Speed controll")]
        [SerializeField] private Button leftButton;
        [SerializeField] private Button rightButton;
        [SerializeField] private TextMeshProUGUI speedText;

        /// <summary>
        /// While false, every display method leaves its text unchanged.
        /// </summary>
        private bool isEnabled;
        private float fpsCounterDeltaTime;
        
        private int nextPart;
        
        /// <summary>
        /// The part label is rewritten only when covered distance reaches endDistance; it starts at
        /// 0, so the first enabled frame sets the label.
        /// </summary>
        private float startingDistance;
        private float endDistance;

        private void Start()
        {
            Destroy(gameObject);
        }

        private void Update()
        {
            DisplayFps();
            DisplayEndless();
            DisplaySpeed();
        }

        private void EnableButtonClicked()
        {
            isEnabled = !isEnabled;
            cheatsHolder.SetActive(isEnabled);
        }

        private void DisplayFps()
        {
            // Moving average of unscaled frame time with weight 0.1, updated even while hidden: a
            // 0.020 s average and a 0.030 s frame give 0.021 s, shown as FPS 48.
            fpsCounterDeltaTime += (GameTime.UnscaledDeltaTime - fpsCounterDeltaTime) * 0.1f;
            if(!isEnabled)
            {
                return;
            }
            
            fpsCounterText.text = string.Format("FPS: {0:0.}", 1.0f / fpsCounterDeltaTime);
        }

        private void DisplayEndless()
        {
            if(!isEnabled)
            {
                return;
            }
            
            if(SettingsService.SettingsSO.GameplayType != GameplayType.EndlessRun)
            {
                return;
            }
            
            GameEntity worldEntity = Contexts.sharedInstance.game.worldEntity;
            EndlessStageData stageData = worldEntity.hasEndlessCurrentStageData ? worldEntity.endlessCurrentStageData.Data : null;
            if(null == stageData)
            {
                return;
            }
            
            var coveredDistance = GetCoveredDistance();
            if(coveredDistance < endDistance)
            {
                return;
            }
            
            startingDistance = GetCoveredDistance();
            // The new window starts at the current distance and spans the segment length of the
            // part index last given to OnEndlessCurrentPart.
            endDistance = startingDistance + worldEntity.endlessAvailableStageParts.Parts[nextPart].SegmentLength;
            // The label joins the stage name and the part name at the world's current part index
            // with an underscore.
            partNameText.text = $"{stageData.name}_{worldEntity.endlessAvailableStageParts.Parts[worldEntity.endlessCurrentPart.PartIndex].PartName}";
        }

        private void DisplaySpeed()
        {
            if(!isEnabled)
            {
                return;
            }
            
            GameEntity worldEntity = Contexts.sharedInstance.game.worldEntity;
            speedText.text = worldEntity.missionData.MissionData.Worldspeed.ToString();
        }

        private void ChangeSpeed(bool up)
        {
            GameEntity worldEntity = Contexts.sharedInstance.game.worldEntity;
            worldEntity.missionData.MissionData.Worldspeed += up ? 1 : -1;
            // World time scale is world speed divided by the base speed from settings.
            worldEntity.ReplaceWorldTimeScale(worldEntity.missionData.MissionData.Worldspeed / SettingsService.SettingsSO.BaseSpeed);
        }

        private float GetCoveredDistance()
        {
            GameEntity worldEntity = Contexts.sharedInstance.game.worldEntity;
            return worldEntity.world.Distance;
        }

        public void OnEndlessCurrentPart(GameEntity entity, int partIndex)
        {
            nextPart = partIndex;
        }
    }
}
