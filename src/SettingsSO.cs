/*
 * Central gameplay tuning asset covering world, character, companions, speed, stamina, jumps,
 * colliders, clouds, destroyed obstacles, gameplay type, land unlock and chests. SettingsService
 * loads it from the Resources path SO/SettingsSO, so the asset must have that name and folder to
 * be found. Field initializers only seed new assets.
 */
using UnityEngine;
using Selrolor.MinisRun;

[CreateAssetMenu(fileName = "SettingsSO", menuName = "SO/Settings")]
public class SettingsSO : ScriptableObject
{
    [Header("World")]
    public int WorldIndex;
    /// <summary>
    /// Per-chapter, per-character and per-companion settings live in their own assets, referenced
    /// from these arrays.
    /// </summary>
    public ChapterSettingsSO[] ChapterSettings;

    public float BottomPlatformsLevel = -3.86f;
	/// <summary>
	/// The relay offset differs from the player offset only in x, -15 against -5.
	/// </summary>
	public Vector3 PlayerCameraOffset = new Vector3(-5.0f, -4.0f, 0);
	public Vector3 PlayerRelayCameraOffset = new Vector3(-15.0f, -4.0f, 0);
	public float DestroyZoneOffset = -20f;
    public float MinPositionY;

    [Header("Character")]
    public float MinDelayBetweenOutgameAnimations = 1;
	public float FlyingVerticalSpeed = 1f;
	public CharSettingsSO[] CharSettings;
    public CharSettingsSO RaccoonSettings;

    [Header("Companions")]
    public Vector3 AnchorToPlayer = new Vector3(-2f, 3f);
    public Vector3 AnchorToScreen = new Vector3(11f, 1.75f);
    public float CameraSmoothTimeFollow = 0.2f;
    public float DragonBlastRange = 2f;
    public float UnicornAnimationLength = 2f;
    public float UnicornSpawnThreshold = 5f;
    public float AbilityProtectionTime = 2f;

    public CompanionSettingsSO[] CompanionSettings;

    [Header("World speed")]
    public float BaseSpeed;
    public float HitSpeed;
    public float HitRecoverSpeed;

    [Header("Stamina")]
    public float StartingStamina;

    [Header("Invulnerability")]
    public float InvulnerabilityTime;

    /// <summary>
    /// JumpsQuantity is an int count; the speed, stamina and time fields above have no default.
    /// </summary>
    [Header("Jump")]
    public float JumpForce;
    public float JumpBufferDuration;
    public int JumpsQuantity;

    [Header("Colliders")]
    public Vector2 ColliderNormal;
    public Vector2 ColliderSlide;
    public Vector2 ColliderFlying;

    [Header("Clouds")]
    public float CloudsDuration;
    public float CloudSize;
    public float CloudsYPosition;

    [Header("Destroyed Colliders")]
    public Vector2 MaxHitForce;
    public float DestroyObstaclesAfterReviveRelayOrResurectOffset;

    public float MaxHitTorque;
    public float FadeOutDuration;
    public int DestroyedObstacleScore;

    [Header("Gameplay type")]
    public GameplayType GameplayType;

    [Header("New land unlock")]
    public int NewLandAsInitialRunsAmount;

    [Header("Chest Settings")]
    public int ChestPurchaseCount;
}
