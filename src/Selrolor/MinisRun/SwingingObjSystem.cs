/*
 * Rotates swinging objects about z as the player approaches and keeps them moving after the player
 * dies. Each frame it handles every SwingingData entity that has a view and is not flying away. It
 * maps the object's horizontal distance to the player onto the rotation progress between the start
 * and end angles. The measured change feeds a running AverageSpeed, which alone drives the swing
 * once the player is dead. Looping objects swap their start and end angles and shift PlayerOffset
 * so the next swing runs back.
 */
using UnityEngine;
using Entitas;

namespace Selrolor.MinisRun
{
    public class SwingingObjSystem : IExecuteSystem
    {
        private GameContext gameContext;
        private IGroup<GameEntity> swingingObjects;

        public SwingingObjSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            swingingObjects = gameContext.GetGroup(GameMatcher.SwingingData);
        }

        public void Execute()
        {
            foreach (GameEntity e in swingingObjects.GetEntities())
            {
                if (e.hasView && !e.isFlyAway && gameContext.playerEntity.hasView)
                {
                    // StartEndRotation holds the start angle in x and the end angle in y, in
                    // degrees about z.
                    Quaternion startRotation = Quaternion.Euler(0f, 0f, e.swingingData.StartEndRotation.x);
                    Quaternion endRotation = Quaternion.Euler(0f, 0f, e.swingingData.StartEndRotation.y);
                    // Progress reached so far, measured from the current rotation before this
                    // frame's change.
                    float lastAnimFactor = CalculateAnimFactor(e, startRotation, endRotation);


                    if (!gameContext.playerEntity.isDead)
                    {
                        float rotationAnimFactor = GetAnimFactor(e);
                        LerpToFinalPosition(e, startRotation, endRotation, rotationAnimFactor);
                        SaveFactorDifference(e, startRotation, endRotation, lastAnimFactor, rotationAnimFactor);
                    }
                    else
                    {
                        // After death the swing advances by the last average step each frame.
                        // AverageSpeed is no longer updated, and Quaternion.Lerp clamps, so the
                        // swing stops at the end rotation.
                        float speedUp = lastAnimFactor + e.swingingData.AverageSpeed;
                        e.view.gameObject.transform.rotation = Quaternion.Lerp(startRotation, endRotation, speedUp);

                    }

                }
            }
        }

        private float CalculateAnimFactor(GameEntity e, Quaternion startRotation, Quaternion endRotation)
        {
            // Quaternion.Angle is unsigned, so the result is the share of the full arc covered,
            // e.g. 15 degrees of a 60-degree swing gives 0.25.
            return Quaternion.Angle(startRotation, e.view.gameObject.transform.rotation) / Quaternion.Angle(startRotation, endRotation);
        }

        private void LerpToFinalPosition(GameEntity e, Quaternion startRotation, Quaternion endRotation, float animFactor)
        {
            e.view.gameObject.transform.rotation = Quaternion.Lerp(startRotation, endRotation, animFactor);
        }

        private float GetAnimFactor(GameEntity e)
        {
            Transform playerTransform = gameContext.playerEntity.view.gameObject.transform;
            float xDistance = e.view.gameObject.transform.position.x - playerTransform.position.x + e.swingingData.PlayerOffset;
            // InverseLerp clamps to 0..1, and thresholds may run high to low: StartThreshold 5 and
            // EndThreshold 1 give 0 at distance 5, 0.5 at 3 and 1 at 1.
            float animFactor = Mathf.InverseLerp(e.swingingData.StartThreshold, e.swingingData.EndThreshold, xDistance);

            return animFactor;
        }

        private void SaveFactorDifference(GameEntity e, Quaternion startRotation, Quaternion endRotation, float lastAnimFactor, float rotationAnimFactor)
        {
            float playerOffset = 0f;
            float newAnimFactor = CalculateAnimFactor(e, startRotation, endRotation);
            float animFactorDifference = newAnimFactor - lastAnimFactor;
            // Exponential smoothing with weight 0.2, e.g. AverageSpeed 0.1 and a step of 0.2 give
            // 0.12.
            float averageSpeed = e.swingingData.AverageSpeed + (animFactorDifference - e.swingingData.AverageSpeed) * 0.2f;

            Vector2 flippedRotation = FlipRotationIfPossible(e, rotationAnimFactor, out playerOffset);
            float combinedPlayerOffset = e.swingingData.PlayerOffset + playerOffset;
            e.ReplaceSwingingData(e.swingingData.Anchor, flippedRotation, e.swingingData.StartThreshold, e.swingingData.EndThreshold, averageSpeed,
                e.swingingData.IsLoop, combinedPlayerOffset);
        }

        /// <summary>
        /// Example with thresholds 5 and 1: reaching factor 1 adds 5 - 1 = 4 to PlayerOffset, so
        /// the distance reads 5 again and the swapped swing starts from 0 as the player moves on.
        /// </summary>
        private Vector2 FlipRotationIfPossible(GameEntity e, float lastAnimFactor, out float playerOffset)
        {
            if (lastAnimFactor >= 1f && e.swingingData.IsLoop)
            {
                playerOffset = e.swingingData.StartThreshold - e.swingingData.EndThreshold;
                return new Vector2(e.swingingData.StartEndRotation.y, e.swingingData.StartEndRotation.x);
            }
            else
            {
                playerOffset = 0;
                return e.swingingData.StartEndRotation;
            }
        }
    }
}
