/*
 * Handles gift code redemption. The exchange action sends the typed code through
 * TTCR_GiftCodeManage, and the callback parses the reply, grants rewards and closes the dialog.
 * Failures close it and open the explanation dialog with a message. Escape also closes it.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Selrolor.MinisRun;
using I2.Loc;
using I2.Loc.SimpleJSON;

[MidenoDialog(MidenoDialogEnum.GiftCode,"dlg_GiftCode")]
public class GiftCodeDlgState : MidenoDialogStateBase<GiftCodeDlgController> {
		
	public override void OnEnter (object data = null)
	{
		base.OnEnter (data);
	}
	public void GainReward(JSONArray dataArray)
	{
		// Non-chest entries are gathered and granted together at the end. The first entry whose
		// item_id starts with chest, ignoring case, grants only that chest and returns. Nothing
		// gathered before it is given, and later entries are not read. Example: coin, chest, gem
		// grants just the chest.
		List<ChestRewardData> chestRewardDate = new List<ChestRewardData>();
		foreach(JSONNode data in dataArray)
		{
			string itemId = data["item_id"].Value;
			int num = data["num"].AsInt;
			if (!data["item_id"].Value.StartsWith ("chest", System.StringComparison.CurrentCultureIgnoreCase)) {
				ChestRewardData? craData = MidenoUtil.instance.GetGridRewardData (itemId, num);
				if (craData.HasValue) {
					chestRewardDate.Add (craData.Value);
				}
			} else {
				int giftIndex = MidenoUtil.instance.GetChestRewardIndex(itemId);
                MidenoUtil.instance.GiveChestReward(giftIndex);
                return;
			}

		}
		MidenoUtil.instance.GiveChestReward (chestRewardDate);
	}

	public void ExchangeGiftCode()
	{
		// With no network connection, the dialog closes first and then the explanation dialog
		// opens in its place as the new current state.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			ChangeState (null,null);
			string[] e = new string[]{ string.Empty, "网络状态不佳" };
			MidenoDialogStateManage.Instance.OpenDialog (MidenoDialogEnum.Explaination, e);
		
			return;
		}
		GiftCodeManageAbstract.GiftCodeCallBack presentCodeCallBack = delegate(GiftCodeManageAbstract.GiftCodeCodeInfo presentCodeInfo) {
			Debug.LogError(presentCodeInfo.data);
		
			JSONNode jsonNode = JSON.Parse(presentCodeInfo.data);
			// A reply that cannot be parsed is only logged, and the dialog stays open.
			if(jsonNode== null){
				Debug.LogError("Parsing GIFT code failed, there is no data [null].");
				return;
			}
			if(jsonNode["message"].Value .Equals("success")){
				// The data field holds a JSON string, so it is parsed a second time to get the
				// reward array.
				JSONArray rewardsData = JSON.Parse((string)jsonNode["data"]).AsArray;
				Debug.LogError(rewardsData.ToString ());
				if(rewardsData == null){
					Debug.LogError("Parsing GIFT code failed, JSON is not an Array.");
				}
				GainReward(rewardsData);
				ChangeState(null,null);
			}else{
					ChangeState(null,null);
				// The server's code value is appended to the message shown.
				string[] e = new string[]{ string.Empty, "礼包码无效\n"+jsonNode["code"].Value };
				MidenoDialogStateManage.Instance.OpenDialog (MidenoDialogEnum.Explaination, e);
			}

		};
		string code = this.DialogController.GiftCodeText.text;
		TTCR_GiftCodeManage.Instance.ExchangeGiftCode(code,presentCodeCallBack);
	}

	public override bool OnAction (string action, object data = null)
	{
		base.OnAction (action, data);
		switch (action) {
		case "DlgClose":
			ChangeState (null,null);
			break;
		case "ExchangeGiftCode":
			ExchangeGiftCode();
		    break;
		default:
			if (!action.StartsWith ("o7", System.StringComparison.OrdinalIgnoreCase)) {
				Debug.LogWarning (action + "  not exist in current dialog");
			}
			return false;
		}
		return true;
	}

	public override void OnUpdate ()
	{		if(Input.GetKeyDown(KeyCode.Escape)) {
            this.ChangeState(null,null);
        }
	}
}
