/*
 * Shows each rack companion only when its data entry is unlocked and its list index differs from
 * selectedCompId; racks beyond the data list are hidden.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
	{
	[System.Serializable]
	public class HSCompanionsRacks
		{
		[SerializeField]
		private List<GameObject> Companions;

		public void RefreshRacks( List<CSCompanionData> compDataList, int selectedCompId )
			{
			for( int i = 0; i < Companions.Count; i++ )
				{
				if( i < compDataList.Count )
					{
					Companions[i].SetActive( compDataList[i].Unlocked && i != selectedCompId );
					}
				else
					{
					Companions[i].SetActive( false );
					}
				}
			}
		}
	}
