// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the SDK's remote data; with no network the grid and the CDN answer empty; the in-app packs are the store catalogue's (VALVATORStore). The device hash is of an id made once and kept in PlayerPrefs.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace VALVATOR
{
    public class VALVATORDataManager
    {
        const string DeviceIdKey = "VALVATOR.DeviceId";

        public string GetCDNItemsConfiguration() => string.Empty;

        public string GetAppConfiguration() => string.Empty;

        public string GetIAPuPacks() => VALVATORStore.Packs();

        public string GetValidCountryCodes() => string.Empty;

        // The address comes with the grid, which never downloads here.
        public string GetPrivacyURL(bool flag) => null;

        public string GetUDIDHash()
        {
            if (!PlayerPrefs.HasKey(DeviceIdKey))
                PlayerPrefs.SetString(DeviceIdKey, Guid.NewGuid().ToString("N"));
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(PlayerPrefs.GetString(DeviceIdKey)));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
