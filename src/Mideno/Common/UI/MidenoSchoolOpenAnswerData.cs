/*
 * Builds one quiz question from a JSON node: its number, topic, four options A to D, and the
 * correct answer as an index into Option.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mideno.Common.UI {
	public class MidenoSchoolOpenAnswerData
	{
		public MidenoSchoolOpenAnswerData(JSONNode rawData)
		{
			BError = false;
			try
			{
				Number = MidenoGridManage.Instance.MidenoGridBase.GridInt(rawData, "Number", 0);
				Topic = (string)rawData["Topic"];
				Option = new List<string>();
				Option.Add((string)rawData["A"]);
				Option.Add((string)rawData["B"]);
				Option.Add((string)rawData["C"]);
				Option.Add((string)rawData["D"]);
				// The stored answer is 1-based and becomes 0-based: 3 gives index 2, which is
				// option C.
				Result = MidenoGridManage.Instance.MidenoGridBase.GridInt(rawData, "Result", 0) - 1;
			}
			catch
			{
				JKDebug.LogError(rawData.ToString() + "MidenoSchoolOpenAnswerData  ERROR!", true);
				// Any exception keeps the fields already set and marks the entry, so Use returns
				// false.
				BError = true;
			}
			
		}
		
		public int Number{get;protected set;}
		public string Topic{get;protected set;}
		public List<string> Option{get;protected set;}
		public int Result{get;protected set;}
		protected bool BError{get; set;}
		public bool Use()
		{
			if (BError)
			{
				return false;
			}
			return true;
		}
	}
}
