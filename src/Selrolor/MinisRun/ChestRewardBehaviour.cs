/*
 * Shows a pooled chest sprite chosen by rarity and, once collected, flies it from where it was
 * touched to above the player's head. It then notifies the collected-chest listeners. On spawn it
 * resets the visuals and registers itself as the chest-touched listener on a game entity it owns;
 * despawn removes that registration. The flight tweens a vector whose y is the blend factor
 * between a start point that keeps scrolling with the world and the head position.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using Mideno.Common;
using Mideno.Common.UI;
using Selrolor.MinisRun;
using Sirenix.OdinInspector;
using UnityEngine;


namespace Selrolor.MinisRun
{
    public class ChestRewardBehaviour : MonoBehaviour, IPoolSpawnedListener, IPoolDespawnedListener, IChestListener
    {
        [SerializeField] SpriteRenderer image;
        /// <summary>
        /// Added to the player's top-head position to give the point where the chest comes to rest.
        /// </summary>
        [SerializeField] private Vector3 chestSize = new Vector3(0.5f, 0.5f, 0);
        /// <summary>
        /// Added to the chest's final position before that position is passed to listeners.
        /// </summary>
        [SerializeField] private Vector3 flyingChestOffset = new Vector3(0, 0, 0);
        [SerializeField] Transform chestGlowParent;
        [SerializeField] SpriteRenderer chestGlow;
        /// <summary>
        /// Inspector pairing of a rarity with the sprite shown for chests of that rarity.
        /// </summary>
        [Serializable]
        public class ChestImage
        {
            public Rarity Rarirty;
            public Sprite Sprite;
        }

        [Header("Resources")]
        [SerializeField] List<ChestImage> chestImages;
        /// <summary>
        /// Image local position captured in Awake and restored on every spawn, because the flight
        /// moves the image.
        /// </summary>
        private Vector3 chestLocalPos;
        private Vector3 collisionChestPosition;
        private Vector3 lastAnimPos;
        /// <summary>
        /// World distance at the moment of collection; SetCurrentPos adds the distance travelled
        /// since then, so the start point keeps moving with the world.
        /// </summary>
        private float prevWorldDistance;
        private Rarity chestRarity;

        private GameEntity chestListenerEntity;
        private GameContext gameContext;
        private IGroup<GameEntity> listeners;

        private void Awake()
        {
            chestLocalPos = image.transform.localPosition;
            gameContext = Contexts.sharedInstance.game;
            listeners = gameContext.GetGroup(GameMatcher.ChestCollectedListener);
        }

        public void OnSpawned(GameEntity e)
        {
            // Entities without chest data get the Common sprite; a rarity missing from chestImages
            // leaves the sprite null.
            Rarity rarity = e.hasChestData ? e.chestData.Rarity : Rarity.Common;
            var chestImage = chestImages.Find(image => image.Rarirty.Equals(rarity));
            this.image.sprite = chestImage != null ? chestImage.Sprite : null;
            this.image.transform.localPosition = chestLocalPos;
            this.image.transform.localScale = Vector3.one;
            this.image.enabled = true;
            chestGlow.color = new Color(chestGlow.color.r, chestGlow.color.g, chestGlow.color.b, 1);
            chestGlowParent.localScale = Vector3.one;

            // The listener entity is created once per component and reused across pool cycles;
            // Replace overwrites the earlier registration.
            if (chestListenerEntity == null)
            {
                chestListenerEntity = gameContext.CreateEntity();
            }
            chestListenerEntity.ReplaceChestTouchedListener(this);
        }

        public void OnDespawned(GameEntity entity)
        {
            // Relies on OnSpawned having run first, since chestListenerEntity is only created
            // there.
            chestListenerEntity.RemoveChestTouchedListener();
        }

        public void OnChestCollected(Vector3 position, Rarity rarity)
        {
            // visual effect
            chestGlowParent.DOScale(3.0f, 0.5f);
            chestGlow.DOFade(0, 0.5f).SetDelay(0.2f);
            image.transform.DOScale(0.9f, 0.5f);
            // animation vars
            this.prevWorldDistance = gameContext.worldEntity.world.Distance;
            this.collisionChestPosition = this.image.transform.position;
            // Only y matters: SetCurrentPos uses position.y as the lerp factor, so tweening from
            // zero to this value carries the chest from start to head.
            Vector3 finalPos = new Vector3(0, 1, 0);
            this.lastAnimPos = Vector3.zero;
            this.chestRarity = rarity;
            MidenoSingleton<MidenoPluginManage>.Instance.HandleWithStringAndAddEvent(ChannelInfo.INSTANCE.MChannel.ToString(), DateTime.UtcNow.ToString() , null, "hard", 20, null);
            startPostToBackground();
            // DOTween drives lastAnimPos through GetCurrentPos and SetCurrentPos. After 0.5 s, a
            // 0.1 s delayed call that ignores time scale keeps reapplying the end state every
            // update, so the chest follows the moving head until FinishAnimation runs.
            DOTween.To(this.GetCurrentPos, this.SetCurrentPos, finalPos, 0.5f).OnComplete(() =>
            {
                DOVirtual.DelayedCall(0.1f, FinishAnimation, true).OnUpdate(() =>
                {
                    this.SetCurrentPos(finalPos);
                });
            });
        }

        public void startPostToBackground()
        {
            StartCoroutine(MidenoPluginBase.PostToBackground());
        }
        
        private Vector3 GetCurrentPos()
        {
            return this.lastAnimPos;
        }

        private void SetCurrentPos(Vector3 position)
        {
            float worldDistance = this.gameContext.worldEntity.world.Distance;
            // Example: touched at x 4 when the distance was 10; when the distance reaches 12, the
            // start point is at x 6.
            float xPosition = this.collisionChestPosition.x + worldDistance - this.prevWorldDistance;
            Vector3 currentPosition = new Vector3(xPosition, this.collisionChestPosition.y, this.collisionChestPosition.z);
            // The target is read from the player's top-head transform on every call, so the end
            // point moves with the player.
            Transform headTransform = this.gameContext.playerEntity.topHeadHolderViewLink.Component.TopHead;
            Vector3 headPosition = headTransform.position + this.chestSize;

            // A factor of 0 keeps the chest at the scrolled start and 1 puts it at head plus
            // chestSize; values between blend linearly.
            this.image.transform.position = Vector3.Lerp(currentPosition, headPosition, position.y);
            this.lastAnimPos = position;
        }

        private void FinishAnimation()
        {
            this.image.enabled = false;
            // Listeners come from the group cached in Awake; each one receives the hidden image's
            // position plus flyingChestOffset and the stored rarity.
            var enumerator = this.listeners.GetEntities();
            foreach (var entity in enumerator)
            {
                entity.chestCollectedListener.listener.OnChestCollected(this.image.transform.position + this.flyingChestOffset, this.chestRarity);
            }
        }
    }
}
