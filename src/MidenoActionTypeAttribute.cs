/*
 * Attribute that tags its target with one MidenoActionType value, stored in actionType.
 */
using System;
using Selrolor.MinisRun;
using Entitas;


public class MidenoActionTypeAttribute : System.Attribute
{	public	MidenoActionType actionType;
	public MidenoActionTypeAttribute(MidenoActionType type)
	{
		actionType = type;
	}
}
