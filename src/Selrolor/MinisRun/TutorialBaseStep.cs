/*
 * Describes one tutorial step as editor-configured data: its id and group, the target to point at
 * and how, the triggers that switch it on and off, and the actions for each switch. Serialized
 * fields are exposed read-only through properties. HandOptions and HighlightOptions are
 * serializable bundles edited inline in the inspector.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public abstract class TutorialBaseStep : ScriptableObject
    {
        [SerializeField] private string id;

        [SerializeField] private string groupId;
        [SerializeField] private bool trackState;
        [SerializeField] private GroupRepeating repeating;
        
        [Space(5), Header("Opotions"), SerializeField] private string targetId;
        [SerializeField] private bool enableLockLayer;
        [SerializeField] private bool layerTransparent;
        [SerializeField] private bool moveTargetToTop;
        [SerializeField] private HandOptions handOptions;
        [SerializeField] private HighlightOptions highlightOptions;

        /// <summary>
        /// Subclasses such as TutorialBasicStep subscribe to these two triggers to report when the
        /// step should start or stop.
        /// </summary>
        [Space(5), Header("Triggers"), SerializeField]
        private TutorialTrigger enableTrigger;

        [SerializeField] private TutorialTrigger disableTrigger;

        /// <summary>
        /// The action arrays are returned exactly as stored in the asset, so they may be empty or
        /// null.
        /// </summary>
        [Header("Actions"), SerializeField] private TutorialAction[] enableActions;

        [SerializeField] private TutorialAction[] disableActions;

        public string Id => id;
        public string GroupId => groupId;
        public bool TrackState => trackState;
        public GroupRepeating Repeating => repeating;
        
        public string TargetId => targetId;
        public bool EnableLockLayer => enableLockLayer;
        public bool LayerTransparent => layerTransparent;
        public bool MoveTargetToTop => moveTargetToTop;
        public HandOptions HandOptions => handOptions;
        public HighlightOptions HighlightOptions => highlightOptions;

        public TutorialTrigger EnableTrigger => enableTrigger;
        public TutorialTrigger DisableTrigger => disableTrigger;

        public TutorialAction[] EnableActions => enableActions;
        public TutorialAction[] DisableActions => disableActions;
    }

    [Serializable]
    public class HandOptions
    {
        public bool enable;
        public int angle;
        public float delay;
        public bool setAutmaticly;
        public GameObject handPrefab;
    }

    [Serializable]
    public class HighlightOptions
    {
        public bool enable;
        public float delay;
        public Material higlightMaterial;
        /// <summary>
        /// Default highlight scale range and speed, used until the inspector sets other values.
        /// </summary>
        public float minScale = 1f;
        public float maxScale = 1.05f;
        public float animSpeed = 1f;
    }
}
