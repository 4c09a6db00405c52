namespace Selrolor.MinisRun
{
    /// <summary>
    /// The power-ups the player carries: the score token upgrades, the speed-up, size increase and
    /// magnet pull with their countdowns, obstacles changed into candies, the blinking score tokens
    /// of the multiplier, and the magnet and growth sounds.
    /// </summary>
    public class PowerupSystems : Feature
    {
        public PowerupSystems(Contexts contexts) : base("Powerup Systems")
        {
            Add(new UpgradeScorePowerupSystem(contexts));
            Add(new UpgradeSingleScorePowerupSystem(contexts));
            Add(new SpeedUpPowerupSystem(contexts));
            Add(new SizeIncreasePowerupSystem(contexts));
            Add(new MagnetizePowerupSystem(contexts));
            Add(new ChangeIntoCandiesSystem(contexts));
            Add(new ScoreBlinkSystem(contexts));
            Add(new PlayMagnetizeSoundSystem(contexts));
            Add(new PlayGrowUpSoundSystem(contexts));
        }
    }
}
