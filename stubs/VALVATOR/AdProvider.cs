// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): an ad provider of the GDPR consent list, which VALVATORGdprManager hands over and takes back as a JSON array.
using System;
using UnityEngine;

[Serializable]
public class AdProvider
{
    public string id;
    public string displayName;
    [SerializeField] private bool consentProvided;

    public bool IsConsentProvided
    {
        get { return consentProvided; }
        set { consentProvided = value; }
    }
}
