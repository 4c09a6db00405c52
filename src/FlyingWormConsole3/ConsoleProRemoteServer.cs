/*
 * Component that only logs, on Awake, that the remote console server is disabled; port and
 * useNATPunch are just inspector fields here.
 */
using UnityEngine;

namespace FlyingWormConsole3
{
	public class ConsoleProRemoteServer : MonoBehaviour {

		#region Public Variables
		public bool useNATPunch = false;
		public int port = 51000;
		#endregion
		
		#region Override
		public void Awake()
		{
			Debug.Log("Console Pro Remote Server is disabled in release mode, please use a Development build or define " + 
			          "DEBUG to use it");
		}
		#endregion
	}
}
