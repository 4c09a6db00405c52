using System;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Per-level tutorial switches. A new instance, as endless runs use, shows every HUD and result
    /// element and enables the character ability.
    /// </summary>
    [Serializable]
    public class LevelTutorialSettings
    {
        [Serializable]
        public class HudElements
        {
            public bool MissionGoal = true;
            public bool StaminaBar = true;
            public bool CoinsCounter = true;
            public bool PauseButton = true;
            public bool RelayIcons = true;
            public bool JumpButton = true;
            public bool SlideButton = true;
        }

        [Serializable]
        public class ResultElements
        {
            public bool Coins = true;
            public bool GoalBar = true;
            public bool RestartButton = true;
        }

        public bool CharacterAbilityEnabeld = true;
        public bool LongerMissionGoalPopup;
        public bool ForceChestReward;
        public bool GodMode;
        public AfterLoseAction AfterLoseAction;
        public HudElements HudSettings = new HudElements();
        public ResultElements ResultSettings = new ResultElements();
    }
}
