/*
 * Fades a cloud sprite by its horizontal distance from the player's view. It is fully white when
 * level with the player and fully transparent once the gap reaches distanceFade. Each pool spawn
 * sets it transparent until the next physics step.
 */
using UnityEngine;
using Entitas;

public class CloudBehaviour : MonoBehaviour, IPoolSpawnedListener
{
    [SerializeField] private float distanceFade;
    private SpriteRenderer spriteRenderer;
	
    public void OnSpawned(GameEntity e)
	{
        spriteRenderer.color = fadeColor;
    }

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private static readonly Color fadeColor = new Color(1, 1, 1, 0);

    void FixedUpdate()
    {
        var playerEntity = Contexts.sharedInstance.game.playerEntity;
        if (playerEntity == null || !playerEntity.hasView)
        {
            return;
        }

        // Example: a gap of 3 with distanceFade 6 gives 0.5, half faded; Color.Lerp clamps
        // anything above 1 to fully transparent.
        float fadeLevel = Mathf.Abs(transform.position.x - playerEntity.view.gameObject.transform.position.x) /distanceFade;
        spriteRenderer.color = Color.Lerp(Color.white, fadeColor, fadeLevel);
    }
}
