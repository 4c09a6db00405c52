using Entitas;
using I2.Loc;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the language of the analytics events, English, into the localization source, so the
    /// names that the events carry read the same whatever language the game shows. Runs before
    /// the loaders that fill the event names.
    /// </summary>
    public class BalancingDataLoadEventsLanguaugeSystem : IInitializeSystem
    {
        public const string EVENTS_LANGUAGE = "EN";

        public BalancingDataLoadEventsLanguaugeSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            // Only the first source is used, the one that holds the game's terms.
            foreach (var source in LocalizationManager.Sources)
            {
                int languageIndex = source.GetLanguageIndex(EVENTS_LANGUAGE);
                if (languageIndex >= 0)
                {
                    source.LoadLanguage(languageIndex, false);
                }
                break;
            }
        }

        /// <summary>
        /// The events-language text of a name term; the term itself when it has none.
        /// </summary>
        public static string GetEventsName(string term)
        {
            TermData termData = LocalizationManager.GetTermData(term);
            if (termData == null)
            {
                return term;
            }

            foreach (var source in LocalizationManager.Sources)
            {
                int languageIndex = source.GetLanguageIndex(EVENTS_LANGUAGE);
                if (languageIndex >= 0 && languageIndex < termData.Languages.Length &&
                    !string.IsNullOrEmpty(termData.Languages[languageIndex]))
                {
                    return termData.Languages[languageIndex];
                }
                break;
            }

            return term;
        }
    }
}
