using UnityEngine;

namespace Selrolor.MinisRun
{
	public static class AspectRatioHelper
	{
		/// <summary>
		/// Screens narrower than 16:9, with the same 0.1 margin as AspectRatioScaleSwitch, such as
		/// 4:3 tablets.
		/// </summary>
		public static bool IsLowAspectRatio()
		{
			return (float) Screen.width / Screen.height < 16f / 9f + 0.1f;
		}
	}
}
