/// <summary>
/// Nineteen background kinds numbered 0 to 18 without gaps, every name ending in Bg.
/// </summary>
public enum Land {
    CityStreetBg = 0,
    SkyscrapersBg = 1,
    GreenAlleysBg = 2,
    CityParkBg = 3,
    GardenFlowersBg = 4,
    WaterParkBg = 5,
    BeachBg = 6,
    PoolsBg = 7,
    KiosksBg = 8,
    AmusementParkBg = 9,
    RollerCoasterBg = 10,
    TunnelBg = 11,
    BusyStreetBg = 12,
    SnowyMountainsBg = 13,
    PrehistoricBg = 14,
    AlpineVillageBg = 15,
    VikingsBg = 16,
    IceCaveBg = 17,
    EgyptBg = 18,
}
