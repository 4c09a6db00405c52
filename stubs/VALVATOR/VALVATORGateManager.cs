// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the age, gender and country gates; they ask until the game hands over the answers, which are kept in PlayerPrefs.
using System;
using UnityEngine;

namespace VALVATOR
{
    public class VALVATORGateManager
    {
        // The values are the ints the gender screen's buttons pass.
        public enum Gender
        {
        }

        const string BirthYearKey = "VALVATOR.BirthYear";
        const string GenderKey = "VALVATOR.Gender";
        const string CountryCodeKey = "VALVATOR.CountryCode";

        public event Action<bool> OnAgeGateStatusChanged;

        public bool MustShowAgeGate() => !PlayerPrefs.HasKey(BirthYearKey);

        public bool DidUserPassAgeGate() => PlayerPrefs.HasKey(BirthYearKey);

        public void SetUserBirthYear(int year)
        {
            PlayerPrefs.SetInt(BirthYearKey, year);
            OnAgeGateStatusChanged?.Invoke(DidUserPassAgeGate());
        }

        public bool MustShowGenderGate() => !PlayerPrefs.HasKey(GenderKey);

        public void SetUserGender(Gender gender)
        {
            PlayerPrefs.SetInt(GenderKey, (int)gender);
        }

        // The country and the override picker come with the grid, which never downloads here, so
        // only an override is known.
        public bool MustShowCountryCodeOverrideEnabled() => false;

        public string GetCurrentCountryCode() => PlayerPrefs.GetString(CountryCodeKey, null);

        public void SetCountryCodeOverride(string countryCode)
        {
            PlayerPrefs.SetString(CountryCodeKey, countryCode);
        }
    }
}
