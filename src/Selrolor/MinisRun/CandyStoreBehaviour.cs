/*
 * Scrolls the candy store left each frame while the run is in progress. Callers can switch each
 * sprite part between a front and a back sorting order.
 */
using UnityEngine;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CandyStoreBehaviour : MonoBehaviour
    {
        [SerializeField]
        private float Speed;

        [SerializeField]
        private int FrontOrder;
        [SerializeField]
        private int BackOrder;
        [SerializeField]
        private SpriteRenderer[] Parts;

        public void Update()
        {
            if (!ShouldMove())
            {
                return;
            }

            // Frame-rate independent: a Speed of 2 moves the store 2 units left per second.
            transform.position += Speed * Time.deltaTime * Vector3.left;
        }

        public void SetOrderOfParts(bool[] isFront)
        {
            // isFront needs at least as many entries as Parts; entry i picks FrontOrder or
            // BackOrder for Parts[i].
            for (int i = 0; i < Parts.Length; i++)
            {
                Parts[i].sortingOrder = isFront[i] ? FrontOrder : BackOrder;
            }
        }

        private bool ShouldMove()
        {
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            GameEntity player = Contexts.sharedInstance.game.playerEntity;

            // Movement stops while the world has not advanced past zero distance, and once the
            // player is dead or has finished the level.
            if (world == null || world.world.Distance <= 0.0f || player == null || player.isDead || player.hasLevelFinished)
            {
                return false;
            }

            return true;
        }
    }
}
