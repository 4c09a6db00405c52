using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The selected character standing on the saga map. It walks to a tapped level, and during a
    /// level unlock it walks from the previous level to the new one in a fixed time.
    /// </summary>
    [Serializable]
    public class WSCharacter
    {
        /// <summary>
        /// Seconds of the unlock walk from one level to the next.
        /// </summary>
        [SerializeField] private float walkDuration = 1.5f;
        /// <summary>
        /// Speed of the walk to a tapped level, in world units per second.
        /// </summary>
        [SerializeField] private float walkSpeed = 5f;
        [SerializeField] private Vector3 entryOffset;

        private RectTransform character;
        private int characterId = -1;
        private float walkTimer;
        private Vector3 targetPosition;
        private bool hasTarget;

        public bool IsCharacterReady { get; private set; }

        /// <summary>
        /// Loads the character's UI view; onCreated runs once it stands under parent, at once if
        /// that character is already there.
        /// </summary>
        public void CreateCharacter(Transform parent, int charId, Action onCreated)
        {
            if (character != null && characterId == charId)
            {
                onCreated();
                return;
            }

            IsCharacterReady = false;
            UIExtensions.GetCharacterUIAssetAsync(Contexts.sharedInstance.uI, charId, (RectTransform charPrefab) =>
            {
                if (character != null)
                {
                    UnityEngine.Object.Destroy(character.gameObject);
                }
                character = UnityEngine.Object.Instantiate(charPrefab, parent);
                character.localScale = Vector3.one;
                characterId = charId;

                IAnimatorController animatorController = character.GetComponent<IAnimatorController>();
                if (animatorController != null)
                {
                    animatorController.Init(charId, ScreenType.PvEScreen);
                }

                IsCharacterReady = true;
                onCreated();
            });
        }

        /// <summary>
        /// Restarts the unlock walk from its beginning when reset is true.
        /// </summary>
        public void InitTimer(bool reset)
        {
            if (reset)
            {
                walkTimer = 0f;
            }
        }

        public void AsignCharToEntry(List<WSLevelEntry> entries, int index)
        {
            if (character == null || !IsValid(entries, index))
            {
                return;
            }
            character.position = GetEntryPosition(entries, index);
            hasTarget = false;
        }

        public void SetTargetPosition(List<WSLevelEntry> entries, int index)
        {
            if (!IsValid(entries, index))
            {
                return;
            }
            targetPosition = GetEntryPosition(entries, index);
            hasTarget = true;
        }

        public bool IsReachedTarget()
        {
            return !hasTarget;
        }

        /// <summary>
        /// Walks toward the target set last, if any.
        /// </summary>
        public void UpdateCharacter(List<WSLevelEntry> entries, int index)
        {
            if (character == null || !hasTarget)
            {
                return;
            }

            Vector3 toTarget = targetPosition - character.position;
            float step = walkSpeed * Time.unscaledDeltaTime;
            if (toTarget.magnitude <= step)
            {
                character.position = targetPosition;
                hasTarget = false;
            }
            else
            {
                character.position += toTarget.normalized * step;
            }
        }

        /// <summary>
        /// Moves the unlock walk on and returns how far it is, from 0 at the previous level to 1
        /// at level index.
        /// </summary>
        public float AnimateCharacter(List<WSLevelEntry> entries, int index)
        {
            if (character == null || !IsValid(entries, index))
            {
                return 0f;
            }

            walkTimer += Time.unscaledDeltaTime;
            float factor = walkDuration > 0f ? Mathf.Clamp01(walkTimer / walkDuration) : 1f;
            Vector3 from = GetEntryPosition(entries, Mathf.Max(0, index - 1));
            character.position = Vector3.Lerp(from, GetEntryPosition(entries, index), factor);
            if (factor >= 1f)
            {
                hasTarget = false;
            }
            return factor;
        }

        public Vector3 GetPosition()
        {
            return character != null ? character.position : Vector3.zero;
        }

        public Quaternion GetRotation()
        {
            return character != null ? character.rotation : Quaternion.identity;
        }

        private bool IsValid(List<WSLevelEntry> entries, int index)
        {
            return entries != null && index >= 0 && index < entries.Count;
        }

        private Vector3 GetEntryPosition(List<WSLevelEntry> entries, int index)
        {
            return entries[index].transform.position + entryOffset;
        }
    }
}
