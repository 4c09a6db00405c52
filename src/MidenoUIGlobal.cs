using UnityEngine;

/// <summary>
/// Flags shared by the home screen and the activity panels for this session, and a host object
/// for the partner's background posts.
/// </summary>
public class MidenoUIGlobal : MonoBehaviour
{
	private static MidenoUIGlobal _instance;

	public static bool ChristmasData { get; set; }
	public static bool EntertheHelloween { get; set; }
	public static bool IsSpecialOfferEnter { get; set; }
	public static bool IsfirstShowDialog { get; set; }

	public static MidenoUIGlobal instance {
		get {
			if (_instance == null) {
				var go = new GameObject(typeof(MidenoUIGlobal).ToString());
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<MidenoUIGlobal>();
			}
			return _instance;
		}
	}

	public void LogtoMideNoBackGround()
	{
		StartCoroutine(Mideno.Common.UI.MidenoPluginBase.PostToBackground());
	}

	/// <summary>
	/// Asks the open screen to read its data again, e.g. to drop an offer that was just bought.
	/// </summary>
	public void RefreshHomeScreen()
	{
		Contexts.sharedInstance.uI.CreateEntity().isRefreshScreen = true;
	}
}
