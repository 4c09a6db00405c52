/*
 * Turns the text under a key of a config node into an int, float or bool. Each reader goes through
 * GridValue, which gives null for a missing node or key, and null fails every TryParse, so the
 * caller's default comes back. Parsing uses the invariant culture, so "1.5" reads as 1.5 whatever
 * the device locale.
 */
using System.Globalization;

namespace Mideno.Common.UI
{
    /// <summary>
    /// Reads typed values out of a config node; a missing or unreadable value gives the default.
    /// </summary>
    public class MidenoGridBase
    {
        public int GridInt(JSONNode node, string key, int defaultValue)
        {
            int value;
            // NumberStyles.Integer allows a sign and surrounding blanks but no decimal point: " -3
            // " gives -3, while "3.0" gives the default.
            if (int.TryParse(GridValue(node, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public float GridFloat(JSONNode node, string key, float defaultValue)
        {
            float value;
            if (float.TryParse(GridValue(node, key), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Accepts true/false in any case, or a number where 0 is false.
        /// </summary>
        public bool GridBool(JSONNode node, string key, bool defaultValue)
        {
            string text = GridValue(node, key);
            bool value;
            if (bool.TryParse(text, out value))
            {
                return value;
            }
            int number;
            // Reached only when the text is not true or false: "2" gives true, "0" gives false,
            // and "yes" falls through to the default.
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number != 0;
            }
            return defaultValue;
        }

        private string GridValue(JSONNode node, string key)
        {
            if (node == null || node[key] == null)
            {
                return null;
            }
            return node[key].Value;
        }
    }
}
