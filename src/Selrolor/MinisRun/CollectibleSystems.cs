namespace Selrolor.MinisRun
{
    /// <summary>
    /// Collectibles: the raccoon's hidden collectibles are hidden when spawned, dropped when the
    /// raccoon hits them and shown again when it is gone; collecting plays the sound and shows the
    /// score gained.
    /// </summary>
    public class CollectibleSystems : Feature
    {
        public CollectibleSystems(Contexts contexts) : base("Collectible Systems")
        {
            Add(new RaccoonCollectibleInitSystem(contexts));
            Add(new RaccoonCollectibleHitSystem(contexts));
            Add(new RaccoonCollectibleAnimationSystem(contexts));
            Add(new RaccoonCollectibleOnDestroySystem(contexts));

            Add(new PlayerCollectSystem(contexts));
            Add(new PlayCollectSoundSystem(contexts));
            Add(new ShowGainedScoreSystem(contexts));
        }
    }
}
