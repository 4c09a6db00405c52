using I2.Loc;

namespace Selrolor.MinisRun
{
	public static class LocalizationHelper
	{
		private static readonly string[] fallbackFontLanguages = { "Chinese", "Japanese", "Korean" };

		/// <summary>
		/// Languages whose script the main font lacks, so their texts use the fallback font
		/// layout.
		/// </summary>
		public static bool IsFallbackFontLanguage()
		{
			string language = LocalizationManager.CurrentLanguage;
			if (string.IsNullOrEmpty(language))
			{
				return false;
			}

			foreach (string fallbackLanguage in fallbackFontLanguages)
			{
				if (language.StartsWith(fallbackLanguage))
				{
					return true;
				}
			}

			return false;
		}
	}
}
