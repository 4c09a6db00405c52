/*
 * Binds a dialog state class to its MidenoDialogEnum value and its prefab's resource name;
 * MidenoUIHelper reads it to register and load dialogs.
 */
using System;

[AttributeUsage(AttributeTargets.Class,Inherited = true)]
public class MidenoDialogAttribute : Attribute
{
	private string _prefabName;
	private MidenoDialogEnum _dialogEnum;

	public MidenoDialogAttribute (MidenoDialogEnum dialogEnum,string PrefabName)
	{
		this._prefabName = PrefabName;
		_dialogEnum = dialogEnum;
	}

	public string PrefabName{ get{ return _prefabName;}}

	public MidenoDialogEnum DialogEnum{ get{ return _dialogEnum;}}
}
