namespace Mideno.Common.UI
{
    public static class MidenoSimpleJsonUtils
    {
        /// <summary>
        /// An array is returned as it is and a single node is wrapped into an array of one; a missing
        /// node gives null.
        /// </summary>
        public static JSONArray EnsureJsonArray(JSONNode node)
        {
            if (node == null)
            {
                return null;
            }
            if (node.AsArray != null)
            {
                return node.AsArray;
            }
            return JSONNode.Parse("[" + node.ToString() + "]").AsArray;
        }
    }
}
