// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the SDK settings; the stand-in is enabled.
namespace VALVATOR
{
    public class VALVATORSettings
    {
        static VALVATORSettings s_Settings;

        public bool ValvaTorEnabled = true;

        public static VALVATORSettings GetSettings()
        {
            if (s_Settings == null)
                s_Settings = new VALVATORSettings();
            return s_Settings;
        }
    }
}
