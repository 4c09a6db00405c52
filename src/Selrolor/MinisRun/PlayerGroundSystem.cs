/*
 * Each frame, casts three rays downward from the centre and both horizontal edges of the player's
 * main collider to decide whether the player stands on a platform. This runs only while the player
 * is alive, has a view and is not moving upward. The first ray that hits a Platform entity whose
 * top band lies at or below the ray origin adds or replaces Grounded with that entity; if no ray
 * qualifies, Grounded is removed. Landing while Jumping exists creates a Landing input, which
 * PlayerJumpStopSystem uses to clear Jumping, and Grounded changes drive PlayerFallingSystem.
 */
using Entitas;
using Entitas.Unity;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerGroundSystem : IExecuteSystem {
        /// <summary>
        /// Ray origins are reused across frames: centre, left edge, right edge.
        /// </summary>
        private const int GROUND_RAYS_COUNT = 3;
        /// <summary>
        /// Each raycast keeps only its nearest hit.
        /// </summary>
        private const int INFO_ARRAY_SIZE = 1;
        private const float RAYCAST_DISTANCE_MULTIPLIER = 1.6f;
        /// <summary>
        /// Fraction of the platform collider's height, measured from its offset position, that the
        /// ray origin must be at or above to count as standing on it.
        /// </summary>
        private const float GROUND_HIGHT_OFFSET = 0.4f;

        private GameContext gameContext;
        private InputContext inputContext;
        private Vector2[] originPos;
        private RaycastHit2D[] info;

        public PlayerGroundSystem (Contexts contexts) {
            gameContext = contexts.game;
            inputContext = contexts.input;
            originPos = new Vector2[GROUND_RAYS_COUNT];
            info = new RaycastHit2D[INFO_ARRAY_SIZE];
        }

        public void Execute() {
            if (IsPlayerAvailable()) {

                GameObject player = gameContext.playerEntity.view.gameObject;
                Collider2D playerCollider = gameContext.playerEntity.mainCollider.Collider;
                Rigidbody2D rigidbody2D = gameContext.playerEntity.viewLinkRigidbody2D.Component;

                // While rising, no rays are cast and Grounded is left as it was.
                if (rigidbody2D.velocity.y <= 0) {
                    // Half the collider width, used to shift the side rays to its edges.
                    Vector2 sideRays = new Vector2 (playerCollider.bounds.extents.x, 0f);

                    originPos[0] = (Vector2)player.transform.position + playerCollider.offset;
                    originPos[1] = (Vector2)player.transform.position + playerCollider.offset - sideRays;
                    originPos[2] = (Vector2)player.transform.position + playerCollider.offset + sideRays;
                    
                    // The ray reaches 1.6 times the collider's half height, e.g. 0.8 for a half
                    // height of 0.5.
                    float maxDistance = playerCollider.bounds.extents.y * RAYCAST_DISTANCE_MULTIPLIER;

                    MakeRaycasts (Vector2.down, GetContactFilter (), maxDistance);
                }
            }
        }

        /// <summary>
        /// This method creates raycasts to determine whether player makes contact with the ground.
        /// </summary>
        /// <param name="direction">Vector2 direction of the ray. Useful especially in the game where gravity intensity can vary.</param>
        /// <param name="filter">Filter. Ignores the player's own layer.</param>
        /// <param name="maxDistance">Maximum distance of the ray.</param>
        void MakeRaycasts (Vector2 direction, ContactFilter2D filter, float maxDistance) {
            
            for (int i = 0; i < originPos.Length; i++) {
                // Raycast returns the number of hits stored in info; only info[0] is examined.
                if (Physics2D.Raycast (originPos[i], direction, filter, info, maxDistance) != 0) {
                    var colliderEntity = GetColliderEntity (info[0]);
                    if (colliderEntity != null && colliderEntity.isPlatform) {
                        BoxCollider2D triggerCollider = info[0].collider as BoxCollider2D;
                        // Example: a platform at y 2 with offset 0 and height 1 gives 2.4, so a
                        // ray origin at 2.5 counts as grounded and one at 2.3 does not.
                        float groundPlatformHeigth = triggerCollider.transform.position.y
                                                     + triggerCollider.offset.y
                                                     + triggerCollider.size.y * GROUND_HIGHT_OFFSET;
                        if(groundPlatformHeigth <= originPos[i].y)
                        {
                            AddGrounded(colliderEntity);
                            // The first qualifying ray ends the search, so only one platform is
                            // recorded.
                            return;
                        }
                    }
                }
            }

            // Reached when no ray hit a qualifying platform.
            RemoveGrounded();
        }

        /// <summary>
        /// Creates the contact filter that ignores the player's layer.
        /// </summary>
        ContactFilter2D GetContactFilter () {
            var filter = new ContactFilter2D();
            // int.MaxValue has every bit except the sign bit set; subtracting the player's layer
            // bit leaves a mask without that layer.
            filter.SetLayerMask(int.MaxValue - (1 << gameContext.playerEntity.view.gameObject.layer));
            return filter;
        }

        /// <summary>
        /// Extracts game entity from the collider entity.
        /// </summary>
        GameEntity GetColliderEntity (RaycastHit2D info) {
            Entitas.Unity.EntityLink platformEntityLink = null;
            if (info.collider != null) {
                // The EntityLink is looked up on the hit object first and then in its parents; a
                // collider with neither yields null.
                platformEntityLink = info.collider.gameObject.GetEntityLink ();
                if (platformEntityLink == null) {
                    platformEntityLink = info.collider.gameObject.GetComponentInParent<Entitas.Unity.EntityLink> ();
                }
            }

            return platformEntityLink != null ? platformEntityLink.entity as GameEntity : null;
        }

        /// <summary>
        /// Checks whether player is in the right state to make new actions on the ground.
        /// </summary>
        bool IsPlayerAvailable() {
            return gameContext.playerEntity != null && gameContext.playerEntity.hasView
                                                    && !gameContext.playerEntity.isDead;
        }

        /// <summary>
        /// Removes Grounded component from player game entity.
        /// </summary>
        void RemoveGrounded () {
            if (gameContext.playerEntity.hasGrounded) {
                gameContext.playerEntity.RemoveGrounded ();
            }
        }
        
        void AddGrounded(IEntity colliderEntity)
        {
            // Each grounded frame with Jumping present creates a Landing input; the repeats stop
            // once PlayerJumpStopSystem removes Jumping.
            if (gameContext.playerEntity.hasJumping) {
                InputEntity landingInput = inputContext.CreateEntity();
                landingInput.isInput = true;
                landingInput.isLanding = true;
            }
            
            if (!gameContext.playerEntity.hasGrounded) {
                gameContext.playerEntity.AddGrounded (colliderEntity);
            }
            else if (!gameContext.playerEntity.grounded.ground.Equals (colliderEntity)) {
                // Grounded is replaced only when the platform entity changes, so staying on one
                // platform raises no component events.
                gameContext.playerEntity.ReplaceGrounded (colliderEntity);
            }
        }
    }
}
