/*
 * Lazily built singleton that maps each MidenoDialogEnum value to a dialog state class and a
 * prefab name. It also holds the parent transform that dialogs attach to. On first access it scans
 * MidenoDialogStateAbstract descendants, registers those with a single MidenoDialogAttribute, and
 * finds DialogPanel. MidenoDialogStateManage and MidenoDialogStateBase use these lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MidenoUIHelper
{

	private static MidenoUIHelper _Instance = null;

	public static MidenoUIHelper Instance
	{
		get
		{
			if(_Instance == null)
			{
				_Instance = new MidenoUIHelper();
				_Instance.Init();
			}

			return _Instance;
		}
	}

	private List<Type> DialogClassList;

	public Transform dialogParent;
	/// <summary>
	/// Each value pairs the prefab name with the class's index in DialogClassList.
	/// </summary>
	public Dictionary<MidenoDialogEnum, KeyValuePair<string,int>> DialogEnumPrefDic ;
	private void Init()
	{
		DialogEnumPrefDic = new Dictionary<MidenoDialogEnum, KeyValuePair<string,int>>();
		DialogClassList = MidenoTypeTool.GetInhertClass<MidenoDialogStateAbstract>();
		for(int i = 0;i<DialogClassList.Count;i++)
		{
			Type type = DialogClassList[i];
			object[] obj = type.GetCustomAttributes(false);
			// Classes with no attribute, a different attribute, or several attributes are skipped.
			if(obj.Length == 1 && obj[0] is MidenoDialogAttribute)
			{
				MidenoDialogAttribute atr = (MidenoDialogAttribute)obj[0];
				// When an enum value repeats, the first registered class keeps it and the clash is
				// logged.
				if(DialogEnumPrefDic.ContainsKey(atr.DialogEnum))
				{ 
					string errorMsg = "MidenoDialogEnum."+atr.DialogEnum.ToString()+"  ";
					errorMsg+= "MultiUsed in "+type.ToString()+" and ";
					errorMsg+= DialogClassList[DialogEnumPrefDic[atr.DialogEnum].Value].ToString();
					Debug.LogError(errorMsg);
				}
				else
				{
					DialogEnumPrefDic.Add(atr.DialogEnum,new KeyValuePair<string, int>(atr.PrefabName,i));
				}
			}
		}
		// DialogPanel must exist and be active when the helper is first used, or this throws.
		dialogParent = GameObject.Find ("DialogPanel").transform;
	}


	public Type GetDialogTypeByEnum(MidenoDialogEnum dialogEnum)
	{
		if (DialogEnumPrefDic == null || DialogEnumPrefDic.Count == 0) {
			Debug.LogWarning ("DialogEnumPrefDic is null or Count == 0");
			return null;
		}
		// An unregistered enum value throws KeyNotFoundException.
		return DialogClassList [DialogEnumPrefDic [dialogEnum].Value];
	}
	public Attribute GetAtrribute(Type type)
	{
		object[] obj = type.GetCustomAttributes(false);
		// Returns null unless exactly one attribute is declared.
		if(obj.Length == 1)
		{
			Attribute atr = (Attribute)obj[0];
			return atr;
		}
		return null;
	}



	public string GetDialogPrefabNameByEnum(MidenoDialogEnum dialogEnum)
	{
		if (DialogEnumPrefDic == null || DialogEnumPrefDic.Count == 0) {
			Debug.LogWarning ("DialogEnumPrefDic is null or Count == 0");
			return string.Empty;
		}
		return DialogEnumPrefDic [dialogEnum].Key;
	}
}
