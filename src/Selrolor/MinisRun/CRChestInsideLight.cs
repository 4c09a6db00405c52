/*
 * Serializable wrapper around one scene object used as the chest's inside light: Init and
 * HideLight deactivate it, and ShowLight activates it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Selrolor.MinisRun
{
    [Serializable]
    public class CRChestInsideLight
    {
        [SerializeField] GameObject insideObject;

        public void Init()
        {
            insideObject.SetActive(false);
        }

        public void ShowLight()
        {
            insideObject.SetActive(true);
        }

        public void HideLight()
        {
            insideObject.SetActive(false);
        }
    }
}
