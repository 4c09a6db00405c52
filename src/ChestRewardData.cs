/// <summary>
/// One possible content of a chest: what it gives (group, item type, rarity and index), the chance
/// to roll it and the amount range.
/// </summary>
public struct ChestRewardData {
    public GroupType Group { get; set; }
    public ItemType Type { get; set; }
    public Rarity Rarity { get; set; }
    public int Index { get; set; }
    public float Probability { get; set; }
    public int AmountMin { get; set; }
    public int AmountMax { get; set; }
}
