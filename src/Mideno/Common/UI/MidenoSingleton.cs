namespace Mideno.Common.UI
{
    /// <summary>
    /// Created on first use; the constructor runs before Instance is set, so it must not read
    /// Instance itself.
    /// </summary>
    public class MidenoSingleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
