namespace Selrolor.MinisRun
{
    /// <summary>
    /// A chapter of the saga map and the stars needed to pass its gate.
    /// </summary>
    public class WSChapterData
    {
        public int ChapterId { get; private set; }
        public string Name { get; private set; }
        public int RequiredStars { get; private set; }

        public WSChapterData(int chapterId, string name, int requiredStars)
        {
            ChapterId = chapterId;
            Name = name;
            RequiredStars = requiredStars;
        }
    }
}
