/*
 * Stores settings in Unity's PlayerPrefs, which only keep ints, floats and strings, by mapping
 * other types onto those slots. Ints and strings pass straight through, and bools become 1 or 0 in
 * an int slot. Doubles and dates are written as invariant-culture text and parsed back, so a
 * missing key or unparsable text yields the caller's default. String lists are wrapped in a
 * serializable holder and kept as JSON text. Writes stay in memory until Save flushes them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// PlayerPrefs with more value types: bools as 0 and 1, doubles and dates as invariant text, and
    /// string lists as json.
    /// </summary>
    public static class MidenoUserPrefs
    {
        /// <summary>
        /// JsonUtility needs an object at the top level, so the list is wrapped here and written as
        /// the JSON's "Items" array.
        /// </summary>
        [Serializable]
        private class StringCollection
        {
            public List<string> Items = new List<string>();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            // Any stored nonzero int reads as true, not only 1; a missing key reads back the
            // default encoded as 1 or 0.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static double GetDouble(string key, double defaultValue)
        {
            double value;
            // A missing key gives the empty string, which TryParse rejects, so the default is
            // returned; text that is not an invariant-form number, such as "1,5", also falls back
            // to the default.
            if (double.TryParse(PlayerPrefs.GetString(key, string.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void SetDouble(string key, double value)
        {
            // The "R" format with invariant culture writes text that parses back to the same
            // double on any device locale, e.g. 0.1 is stored as "0.1", never "0,1".
            PlayerPrefs.SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Kept as round-trip text, so a UTC time reads back as UTC.
        /// </summary>
        public static DateTime GetDateTime(string key, DateTime defaultValue)
        {
            DateTime value;
            if (DateTime.TryParse(PlayerPrefs.GetString(key, string.Empty), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void SetDateTime(string key, DateTime value)
        {
            // The "o" format keeps full precision and the Kind, with a UTC value ending in "Z",
            // which RoundtripKind in GetDateTime restores.
            PlayerPrefs.SetString(key, value.ToString("o", CultureInfo.InvariantCulture));
        }

        public static List<string> GetCollectionAsList(string key, List<string> defaultValue)
        {
            string json = PlayerPrefs.GetString(key, string.Empty);
            // An empty stored value counts as a missing key, and the caller's defaultValue list
            // itself is returned.
            if (string.IsNullOrEmpty(json))
            {
                return defaultValue;
            }
            return JsonUtility.FromJson<StringCollection>(json).Items;
        }

        public static void SetCollection(string key, List<string> value)
        {
            var collection = new StringCollection();
            // The caller's list is put into the holder as is; only its serialized text is stored,
            // so later changes to the list are not kept until SetCollection is called again.
            collection.Items = value;
            PlayerPrefs.SetString(key, JsonUtility.ToJson(collection));
        }

        public static void Save()
        {
            // Flushes all pending PlayerPrefs writes to storage, including those made without this
            // class.
            PlayerPrefs.Save();
        }
    }
}
