using System.Collections.Generic;

namespace VALVATOR
{
    public static class VALVATORTypesMarshaling
    {
        /// <summary>
        /// Reads a JSON array, as the SDK returns its lists.
        /// </summary>
        public static List<T> ToList<T>(this string json)
        {
            return JsonHelper.FromJson<T>(json);
        }
    }
}
