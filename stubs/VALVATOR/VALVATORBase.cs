// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the SDK's log switch.
namespace VALVATOR
{
    public static class VALVATORBase
    {
        public static bool VALVATOR_LOG;
    }
}
