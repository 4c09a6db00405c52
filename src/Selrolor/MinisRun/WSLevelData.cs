namespace Selrolor.MinisRun
{
    /// <summary>
    /// A level of the saga map: its chapter, the stars won on it and the chest it rewards, -1 for
    /// none.
    /// </summary>
    public class WSLevelData
    {
        public int Id { get; private set; }
        public int Chapter { get; private set; }
        public int Stars { get; private set; }
        public int ChestId { get; private set; }

        public WSLevelData(int id, int chapter, int stars, int chestId = -1)
        {
            Id = id;
            Chapter = chapter;
            Stars = stars;
            ChestId = chestId;
        }
    }
}
