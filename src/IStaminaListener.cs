/*
 * Receives the world position of a collected stamina potion as a Vector3.
 */
using UnityEngine;

public interface IStaminaListener {
    void OnStaminaPotionCollected(Vector3 staminaPosition);
}
