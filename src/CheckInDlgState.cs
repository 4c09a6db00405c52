/*
 * Drives the check-in dialog. On entry it refreshes the check-in manager and reads the daily
 * reward table from the CheckinJson text resource. It then passes the claimed-day count, icons and
 * counts to CheckInDlgController. The CheckIn action records today's check-in, grants that day's
 * reward and closes; DlgClose just closes. The table sits at data[0].params_config, which may be
 * an object or a string of nested JSON, and then under its data key.
 */
using I2.Loc;
using I2.Loc.SimpleJSON;
using Selrolor.MinisRun;
using UnityEngine;

[MidenoDialog(MidenoDialogEnum.CheckIn,"dlg_CheckIn")]
public class CheckInDlgState : MidenoDialogStateBase<CheckInDlgController> {
	Sprite[] _icons;
	/// <summary>
	/// Holds the reward array cached by OnEnter; icons and GetItemNumArray read it, so they must
	/// not run before OnEnter assigns it.
	/// </summary>
	JSONNode jsonNode;
	
	public string jsonData {
		get {
			// Reloads the resource on every access; if the resource is missing, reading .text
			// throws.
			return Resources.Load<TextAsset>("CheckinJson").text;
		}
	}

	/// <summary>
	/// Walks the same path as OnEnter over the given text; any parse or lookup exception yields
	/// false.
	/// </summary>
	public bool IsValidCheckinData (string data){
		try{
			JSONNode jsonNodeValue = JSONNode.Parse (data);
			jsonNodeValue = jsonNodeValue ["data"].AsArray [0];
			jsonNodeValue = jsonNodeValue ["params_config"];
			if (!string.IsNullOrEmpty (jsonNodeValue.Value)) {
				jsonNodeValue = JSONNode.Parse (jsonNodeValue.Value);
			}
			jsonNodeValue = jsonNodeValue ["data"];
			if (jsonNodeValue.AsArray!=null) {
				return true;
			} 
		}catch { return false;}
        return false;
	}

    /// <summary>
    /// Parses the resource again on each access instead of reusing the cached jsonNode, and returns
    /// null on any exception.
    /// </summary>
    public JSONArray jaData
    {
        get
        {
            try
            {
                JSONNode jsonNodeValue = JSONNode.Parse(jsonData);
                jsonNodeValue = jsonNodeValue["data"].AsArray[0];
                jsonNodeValue = jsonNodeValue["params_config"];
                if (!string.IsNullOrEmpty(jsonNodeValue.Value))
                {
                    jsonNodeValue = JSONNode.Parse(jsonNodeValue.Value);
                }
                jsonNodeValue = jsonNodeValue["data"];
                return jsonNodeValue.AsArray;
            }
            catch
            {
                return null;
            }
        }
    }

	/// <summary>
	/// Built once per state instance; MaxCheckInDay is read only on first access, and a failed icon
	/// lookup leaves that slot null.
	/// </summary>
	public Sprite[] icons{ get {
			if (_icons == null) {
				_icons = new Sprite[TTCR_CheckInManage.instance.MaxCheckInDay];
				for (int i = 0; i < _icons.Length; i++) {
					Sprite icon =GetRewardIconByIndex (i);
					_icons [i] = icon;
				}
			}
			return _icons;
		}}

	public override void OnEnter (object data=null)
	{
		base.OnEnter (data);
		TTCR_CheckInManage.instance.Refresh ();
		var dialogData = Resources.Load<TextAsset>("CheckinJson").text;
		JSONNode jsonNodeValue = JSONNode.Parse (dialogData);
		jsonNodeValue = jsonNodeValue ["data"].AsArray [0];
		jsonNodeValue = jsonNodeValue ["params_config"];
		// A non-empty string value means params_config holds JSON text, which is parsed into its
		// own tree.
		if (!string.IsNullOrEmpty (jsonNodeValue.Value)) {
			jsonNodeValue = JSONNode.Parse (jsonNodeValue.Value);
		}
		jsonNodeValue = jsonNodeValue ["data"];
		jsonNode = jsonNodeValue;
		DialogController.Refresh (TTCR_CheckInManage.instance.AlreadyCheckInDay, icons,GetItemNumArray());
	}
    //获得签到礼包json里的礼物数量的数组
	public int[] GetItemNumArray()
	{
		int[] itemNumArray = new int[TTCR_CheckInManage.instance.MaxCheckInDay];
		for (int i = 0; i < itemNumArray.Length; i++) {
			// int.Parse throws on a missing or non-numeric num, and OnEnter lets that exception
			// propagate.
			itemNumArray [i]=int.Parse (jsonNode[i]["num"].Value);
		}
		return itemNumArray;
	}

    public Sprite GetRewardIconByIndex(int index)
    {
        try
        {
            if (index >= TTCR_CheckInManage.instance.MaxCheckInDay || string.IsNullOrEmpty(jsonData))
            { return null; }
            JSONNode jsonNodeValue = this.jsonNode[index];
            string rewardType = jsonNodeValue["item_id"].Value;
            return MidenoUtil.instance.GetIconByGridId(rewardType);
        }
        catch (System.Exception)
        {
        }
        return null;
    }

	public bool GiveReward(int index){
		try{
			if (index >= TTCR_CheckInManage.instance.MaxCheckInDay || string.IsNullOrEmpty (jsonData)) {	return false;}
			// Reads from jaData, which reparses the resource, rather than from the cached array.
			JSONNode jsonNodeValue = this.jaData [index];
			string rewardType = jsonNodeValue ["item_id"].Value;
			int num = jsonNodeValue ["num"].AsInt;
			MidenoUtil.instance.GiveSingleGridRewardDelay (rewardType, num, 0.6f);
	        return true;
		}catch(System.Exception ex){
			Debug.LogError (ex);
			return false;
		}
	}
	public override bool OnAction (string action, object data = null)
	{
		base.OnAction (action, data);
		switch (action) {
		case "DlgClose":
			ChangeState (null,null);
			break;
		case "CheckIn":
			if (TTCR_CheckInManage.instance.CheckIn ()) {
				// The index is read after CheckIn returns: if AlreadyCheckInDay is then 3, the
				// reward at index 2 is given. When CheckIn returns false, the dialog stays open.
				GiveReward (TTCR_CheckInManage.instance.AlreadyCheckInDay - 1);		
				TTCR_CheckInManage.instance.Refresh ();
				ChangeState (null,null);
			}
			break;
		default:
			// Unknown actions return false so MidenoDialogStateManage.HandleAction passes them on
			// to its action controllers. Names starting with o7, in any case, skip the warning.
			if (!action.StartsWith ("o7", System.StringComparison.OrdinalIgnoreCase)) {
				Debug.LogWarning (action + "  not exist in current dialog");
			}

			return false;
		}
		return true;
	}

	public override void OnUpdate ()
	{

	}
}
