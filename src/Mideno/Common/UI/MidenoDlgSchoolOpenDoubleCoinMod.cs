/*
 * Empty model: the double-coin dialog keeps no state here.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenDoubleCoinMod : MidenoDlgMod
    {
        public MidenoDlgSchoolOpenDoubleCoinMod()
        {
        }
    }
}
