using System;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// A special offer on a premium item: whether it runs now and when it ends.
    /// </summary>
    public class CSSpecialOfferData
    {
        public bool IsActive { get; set; }
        public DateTime EndTime { get; set; }
    }
}
