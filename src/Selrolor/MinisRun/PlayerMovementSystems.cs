namespace Selrolor.MinisRun
{
    /// <summary>
    /// Moves and animates the player. The colliders are taken from the view before anything reads
    /// them; ground detection comes before the jump and slide systems that read Grounded and
    /// Jumping, and the animation, feedback and sound systems follow the movement they show.
    /// </summary>
    public class PlayerMovementSystems : Feature
    {
        public PlayerMovementSystems(Contexts contexts) : base("Player Movement Systems")
        {
            Add(new PlayerSpawnMainColliderSystem(contexts));
            Add(new PlayerSpawnInitialTriggerSystem(contexts));
            Add(new PlayerChangeColliderSystem(contexts));

            Add(new PlayerPositionOffsetSystem(contexts));
            Add(new PlayerMovementUnblockingSystem(contexts));
            Add(new PlayerKeepPositionSystem(contexts));

            Add(new PlayerGroundSystem(contexts));
            // A landing clears Jumping before the jump system counts the jumps left.
            Add(new PlayerJumpStopSystem(contexts));
            Add(new PlayerJumpSystem(contexts));
            Add(new PlayerSlideSystem(contexts));
            Add(new PlayerSlideStopSystem(contexts));
            Add(new PlayerSlideSafetyCheckSystem(contexts));
            Add(new PlayerFallingSystem(contexts));
            Add(new PlayerFlyingSystems(contexts));
            // Inputs last one frame: the hits come before the animation, sound and obstacle
            // feedback that read their CollisionFeedback.
            Add(new PlayerObstacleHitSystem(contexts));
            Add(new PlayerDestroyCollidedObstacleSystem(contexts));
            Add(new PlayerUnderMapSystem(contexts));

            Add(new PlayerSpecialRunStartSystem(contexts));
            Add(new PlayerSpecialRunAnimSystem(contexts));
            Add(new PlayerRunAnimSystem(contexts));
            Add(new PlayerAngryRunAnimSystem(contexts));
            Add(new PlayerHitAnimSystem(contexts));
            Add(new PlayerBlinkSystem(contexts));

            Add(new PlayerLandFeedbackSystem(contexts));
            Add(new PlayerLandingParticlesSystem(contexts));

            Add(new PlayJumpSoundSystem(contexts));
            Add(new PlaySlideSoundSystem(contexts));
            Add(new PlayHitImpactSoundSystem(contexts));
            Add(new PlayMegaLandSoundSystem(contexts));
            Add(new PlayMegaStepSoundSystem(contexts));
        }
    }
}
