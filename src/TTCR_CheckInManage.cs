/// <summary>
/// The game's seven-day check-in. When first used it asks the check-in server for its info; the
/// server's address is a setting that points at this machine, and no app id is issued to this build.
/// </summary>
public class TTCR_CheckInManage : CheckInManageAbstract
{
	private static TTCR_CheckInManage _instance;

	public static TTCR_CheckInManage instance {
		get {
			if (_instance == null) {
				_instance = new TTCR_CheckInManage();
				if (_instance.IsNetWorkPostValid) {
					MidenoUtil.instance.PostAndSavePlayerPre(_instance.NetWorkInfoUrl, _instance.NetWorkCheckinPlayPre, MidenoUtil.instance.GetCheckInJsonStr());
				}
			}
			return _instance;
		}
	}

	public override int App_Id { get { return 0; } }
	public override int MaxCheckInDay { get { return 7; } }
	public override string GameUniqueName { get { return "TTCR"; } }
	public override string NetWorkInfoUrl { get { return "http://127.0.0.1/ttcr/checkin"; } }
}
