/*
 * Holds Inspector-assigned lists of effect game objects and sprites, with no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class CharacterAbilityVFXHolder : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> VFXs;
        [SerializeField]
        private List<Sprite> Assets;
    }
}
