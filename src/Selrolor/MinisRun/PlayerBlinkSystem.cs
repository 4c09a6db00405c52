/*
 * Each frame, while the player is alive, has a view and has a PlayerBlinking component, it tints
 * the player between white and light grey. It also counts the blink timer down. It colours the
 * sprite renderer when present, otherwise the mesh renderer's shared material. When the timer goes
 * below zero, it paints white once and removes the component.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerBlinkSystem : IExecuteSystem
    {
        private GameContext gameContext;

        public PlayerBlinkSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            GameEntity playerEntity = gameContext.playerEntity;
            if (playerEntity.isDead == false && playerEntity.hasPlayerBlinking &&
                playerEntity.hasView)
            {
                if (playerEntity.hasViewLinkSpriteRenderer &&
                    playerEntity.viewLinkSpriteRenderer.Component != null)
                {
                    SpriteRenderer playerSprite = playerEntity.viewLinkSpriteRenderer.Component;

                    // The factor is computed before UpdateTimer, so on the frame when TimeLeft
                    // goes negative the colour is reset to white before the component is removed.
                    float colorFactor = CalculateColorFactor(playerEntity);
                    UpdateSpriteColor(playerSprite, colorFactor);
                    UpdateTimer(playerEntity);
                }
                else if (playerEntity.hasViewLinkMeshRenderer &&
                         playerEntity.viewLinkMeshRenderer.Component != null)
                {
                    MeshRenderer playerMesh = playerEntity.viewLinkMeshRenderer.Component;
                    float colorFactor = CalculateColorFactor(playerEntity);
                    // Writing sharedMaterial recolours every renderer that shares this material,
                    // not only the player.
                    UpdateMaterialColor(playerMesh.sharedMaterial, colorFactor);
                    UpdateTimer(playerEntity);
                }
            }
        }

        private void UpdateSpriteColor(SpriteRenderer playerSprite, float colorFactor)
        {
            Color whiteColor = Color.white;
            // A factor of 1 gives this grey and 0 gives white; Lerp blends between them.
            Color invulnerableColor = new Color(0.75f, 0.75f, 0.75f);

            playerSprite.color = Color.Lerp(whiteColor, invulnerableColor, colorFactor);
        }

        private void UpdateMaterialColor(Material material, float colorFactor)
        {
            Color whiteColor = Color.white;
            Color invulnerableColor = new Color(0.75f, 0.75f, 0.75f);

            material.color = Color.Lerp(whiteColor, invulnerableColor, colorFactor);
        }

        private float CalculateColorFactor(GameEntity playerEntity)
        {
            //  Eval function sin(x * 2 * PI * cycles - PI / 2) ranging from
            //  x = 0 to x = 1 causes it to make `cycles` cycles and return to value of sin = -1
            //  Also, it's value ranges from -1 to 1, so 0.5f * Sin + 0.5 is needed
            float evalValue = (playerEntity.playerBlinking.Duration - playerEntity.playerBlinking.TimeLeft);
            evalValue /= playerEntity.playerBlinking.Duration;
            evalValue *= (2 * Mathf.PI);
            // Example: Duration 1, TimeLeft 0.75 and 2 cycles give 0.25·2π·2 − π/2 = π/2, so sin
            // is 1 and the factor is 1 (full grey). At TimeLeft 0.5 the result is 3π/2, so the
            // factor is back to 0.
            evalValue = -Mathf.PI / 2 + evalValue * playerEntity.playerBlinking.NumberOfCycles;
            float evalResult = 0.5f * Mathf.Sin(evalValue) + 0.5f;

            return playerEntity.playerBlinking.TimeLeft < 0 ? 0 : evalResult;
        }

        private void UpdateTimer(GameEntity playerEntity)
        {
            // Removal waits for the frame after TimeLeft first goes negative. That frame has
            // already painted white through CalculateColorFactor.
            if (playerEntity.playerBlinking.TimeLeft < 0)
            {
                playerEntity.RemovePlayerBlinking();
            }
            else
            {
                // smoothDeltaTime is used so a single long frame does not cut the blink short.
                float newTimeLeft = playerEntity.playerBlinking.TimeLeft - Time.smoothDeltaTime;
                playerEntity.ReplacePlayerBlinking(playerEntity.playerBlinking.Duration, newTimeLeft, playerEntity.playerBlinking.NumberOfCycles);
            }
        }
    }
}
