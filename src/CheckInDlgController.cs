/*
 * Renders the check-in calendar. Each cell shows a reward icon and count, a mark on claimed days,
 * and action buttons that are live only on today's unclaimed day. There is one cell for each day
 * up to the manager's MaxCheckInDay. CheckInDlgState calls Refresh after it loads the reward
 * table.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CheckInDlgController : MidenoAnimateDialogController<ScaleDialogAnimate> {


	GameObject[] _checkinCell;
	/// <summary>
	/// Cells are looked up once, by the names checkinCell_0 to checkinCell_N-1 under
	/// allContent/content, and then cached; a missing cell throws at the Find call.
	/// </summary>
	private GameObject[] checkinCell { get {
			if (_checkinCell == null) {
				_checkinCell = new GameObject[TTCR_CheckInManage.instance.MaxCheckInDay];
				for (int i = 0; i < TTCR_CheckInManage.instance.MaxCheckInDay; i++) {
					_checkinCell [i] = transform.Find ("allContent/content/checkinCell_" + i.ToString ()).gameObject;
				}
			}
			return _checkinCell;
		}}

	public override string[] actions{
		get{ return new string[] { "DlgClose","CheckIn"};}
	}

	public void Refresh(int alreadyCheckinDay,Sprite[] icons,int[] numArray) {
		try {
			// When every day is already claimed, the method returns before touching any cell, so
			// the prefab's defaults stay on screen.
			if (alreadyCheckinDay >= TTCR_CheckInManage.instance.MaxCheckInDay) {
				return;
			}
			for (int i = 0; i < checkinCell.Length; i++) {
				GameObject cell = this.checkinCell [i];
				// Example: with 2 days claimed and today unchecked, cells 0 and 1 get the claimed
				// mark and only cell 2 has enabled buttons. Once today is checked, no cell is
				// enabled.
				bool shouldOpen = i == alreadyCheckinDay && !TTCR_CheckInManage.instance.IsTodayChecked;
				bool alreadyCheckIned = i < alreadyCheckinDay;
				var buttons = cell.GetComponentsInChildren<MidenoGameActionButton>();
				foreach (var button in buttons){
					button.enabled = shouldOpen;
				}
				cell.transform.Find ("alreadyCheckin").gameObject.SetActive (alreadyCheckIned);
				cell.transform.Find("reward").GetComponent<Image>().sprite = icons[i];
				// A count of 1 shows no number.
				cell.transform.Find ("rewardCount").GetComponent<TextMeshProUGUI> ().text = numArray [i] == 1 ? string.Empty : numArray [i].ToString ();
				RectTransform reward_RT = cell.transform.Find("reward").GetComponent<RectTransform>();
				if (icons [i] != null && icons [i].name.StartsWith ("sc")) {
					reward_RT.sizeDelta = new Vector2 (411, 303);
					reward_RT.localPosition = new Vector2 (0, 64);
				}
				// This runs after the sc check, so an icon matching both ends up with the chest
				// size and position.
				if (icons [i] != null && icons [i].name.EndsWith ("chest")) {
					reward_RT.sizeDelta = new Vector2 (231, 170);
					reward_RT.localPosition = new Vector2 (0, -16);
				}
			}
		} catch (System.Exception ex) {
			// Any exception, such as icons or numArray being shorter than the cell count, is
			// logged and stops the refresh at that cell.
			Debug.LogError (ex);
		}
	}
	public override void OnEnter ()
	{
		base.OnEnter ();

	}

}
