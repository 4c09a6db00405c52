/*
 * Parsed from config by name; only Coins and Diamonds get granted.
 */
namespace Mideno.Common.UI
{
    public enum MidenoPurchaseType
    {
        Coins,
        Diamonds,
        FoodPotionEnergy,
        FoodPotionMax,
        Ticket
    }
}
