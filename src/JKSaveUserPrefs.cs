/*
 * A lazily created singleton that reads and writes integers through Unity's PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// The partner layer's counters, kept in PlayerPrefs.
/// </summary>
public class JKSaveUserPrefs
{
	private static JKSaveUserPrefs _instance;

	public static JKSaveUserPrefs Instance {
		get {
			// The instance is created on first access without a lock. That fits Unity's main
			// thread, which is the only thread where PlayerPrefs may be called.
			if (_instance == null) {
				_instance = new JKSaveUserPrefs();
			}
			return _instance;
		}
	}

	public int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public void SetInt(string key, int value)
	{
		// PlayerPrefs.SetInt keeps the value in memory. It is written to disk by PlayerPrefs.Save
		// or when the application quits.
		PlayerPrefs.SetInt(key, value);
	}
}
