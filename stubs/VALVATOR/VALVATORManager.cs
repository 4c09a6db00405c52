// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the SDK core; ready at once, and the grid (the remote configuration) never downloads, as there is no network.
using System;
using System.Reflection;

namespace VALVATOR
{
    public class VALVATORManager
    {
        public event Action OnReadyToLoadGame;
        public event Action<bool> OnGridIsDownloaded;

        public bool IsReadyToLoadGame => true;

        public bool IsGridDownloaded => false;

        public string AppVersion => Version(Assembly.GetEntryAssembly());

        public string ValvaTorVersion => Version(typeof(VALVATORManager).Assembly);

        static string Version(Assembly assembly) => assembly == null ? string.Empty : assembly.GetName().Version.ToString();
    }
}
