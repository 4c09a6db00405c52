/*
 * Switches a reward marker between its open, closed and haloed looks; each public setter passes
 * its object to ShowState. Items and goal are stored for callers and not read here.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// A reward marker on the collection bar: closed until reached, haloed while claimable, open once
    /// claimed.
    /// </summary>
    public class setReward : MonoBehaviour
    {
        [SerializeField] private GameObject openState;
        [SerializeField] private GameObject closeState;
        [SerializeField] private GameObject haloState;

        public string Items { get; set; }
        public int goal { get; set; }

        public void setOpenState()
        {
            ShowState(openState);
        }

        public void setCloseState()
        {
            ShowState(closeState);
        }

        public void setHaloState()
        {
            ShowState(haloState);
        }

        /// <summary>
        /// Each field is compared with the chosen object, so the previous look turns off in the
        /// same call.
        /// </summary>
        private void ShowState(GameObject state)
        {
            openState.SetActive(state == openState);
            closeState.SetActive(state == closeState);
            haloState.SetActive(state == haloState);
        }
    }
}
