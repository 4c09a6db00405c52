/*
 * Receives a chest's world position and its Rarity when a chest is collected.
 */
using UnityEngine;

public interface IChestListener {
    void OnChestCollected(Vector3 position, Rarity rarity);
}
