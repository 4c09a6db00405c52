/// <summary>
/// Exchanges gift codes at the game's gift server; its address is a setting that points at this
/// machine, and no player id or app key is issued to this build.
/// </summary>
public class TTCR_GiftCodeManage : GiftCodeManageAbstract
{
	private static TTCR_GiftCodeManage _instance;

	public static TTCR_GiftCodeManage Instance {
		get {
			if (_instance == null) {
				_instance = new TTCR_GiftCodeManage();
			}
			return _instance;
		}
	}

	public override string POST_URL { get { return "http://127.0.0.1/ttcr/giftcode"; } }
	public override string Cp_Open_Id { get { return string.Empty; } }
	public override int App_Id { get { return 0; } }
	public override string App_Key { get { return string.Empty; } }
}
