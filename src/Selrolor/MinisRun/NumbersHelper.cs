using System.Globalization;

namespace Selrolor.MinisRun
{
	public static class NumbersHelper
	{
		private static readonly NumberFormatInfo spaceGroups = new NumberFormatInfo { NumberGroupSeparator = " ", NumberGroupSizes = new[] { 3 } };

		/// <summary>
		/// Groups the digits by thousands with spaces: 1234567 gives "1 234 567".
		/// </summary>
		public static string GetNumberSplitedBySpaces(long number)
		{
			return number.ToString("#,0", spaceGroups);
		}
	}
}
