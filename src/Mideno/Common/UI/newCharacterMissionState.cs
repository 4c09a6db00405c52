using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// On the new-character event button: how many of the event's rewards were claimed.
    /// </summary>
    public class newCharacterMissionState : MonoBehaviour
    {
        public int getRewardCount;
    }
}
