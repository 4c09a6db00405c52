/*
 * Editor-created asset holding four companion asset names: in-game, UI, card and premium UI.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CompanionSettingsSO", menuName = "SO/CompanionSettingsSO")]
public class CompanionSettingsSO : ScriptableObject
{
    public string IngameAssetName;
    public string UIAssetName;
    public string UICardAssetName;
    public string UIPremiumAssetName;
}
