using UnityEngine;

public class giftCodeClickButton : MonoBehaviour
{

	void Start ()
	{
	
	}

	public void OnClick(){
        MidenoDialogStateManage.Instance.OpenDialog (MidenoDialogEnum.GiftCode,null);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
