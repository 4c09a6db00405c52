// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): cross-promotion news; the news come from the CDN, which answers empty, so none is ever ready.
using System;

namespace VALVATOR
{
    public class VALVATORCrossPromoManager
    {
        public event Action<bool> OnAutoNewsReady;
        public event Action<bool> OnManualNewsReady;
        public event Action OnAutoNewsClosed;
        public event Action OnManualNewsClosed;

        public bool IsAutoNewsReady() => false;

        public bool IsManualNewsReady() => false;

        public void ShowAutoNews()
        {
        }

        public void ShowManualNews()
        {
        }

        public string GetManaulNewsButtonPath() => null;
    }
}
