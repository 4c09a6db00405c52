using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Creates an instance of the first MidenoO7SceneAbstract subclass found; throws if none exists.
/// </summary>
public class MidenoO7SceneManage
{
	public static MidenoO7SceneAbstract manage = null;
	public static MidenoO7SceneAbstract Instance{
		get{ 
			if(manage==null){
				List<Type>listType= MidenoTypeTool.GetInhertClass<MidenoO7SceneAbstract>();
				manage = Activator.CreateInstance(listType[0]) as MidenoO7SceneAbstract;
			}
			return manage;
		}
	}
}
