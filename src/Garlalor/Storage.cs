/*
 * A single shared Storage passes each get and set straight to PlayerPrefs with no cache, so a read
 * always sees the latest write under that key. Bools go into the same int store as ints.
 */
using UnityEngine;

namespace Garlalor
{
    /// <summary>
    /// Typed access to PlayerPrefs; bools are kept as 0/1.
    /// </summary>
    public class Storage
    {
        public static Storage Instance { get; } = new Storage();

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public bool GetBool(string key, bool defaultValue)
        {
            // The default goes in as 0 or 1, so a missing key returns the default unchanged. Any
            // nonzero stored int, such as 5, reads as true.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
}
