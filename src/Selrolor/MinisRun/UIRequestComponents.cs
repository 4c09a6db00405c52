/*
 * UI-context request components, grouped by feature in comments. Almost all are data-less flags
 * whose presence alone asks for a value. The few with fields carry an id, or the chest and rewards
 * that the request concerns. Most have a counterpart of the same name in the Response components
 * of UIResponses.cs, and those counterparts hold the fields for the result.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

namespace Selrolor.MinisRun
{
    //HUD
    [UI]
    public sealed class UITotalStarsRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UITotalCoinsRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UITotalGemsRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIHighScoreRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIChestRewardRequestComponent : Entitas.IComponent
    {
        public ChestData Chest;
        public List<GeneratedReward> Rewards;
    }
    //Character
    [UI]
    public sealed class UICharListRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UICharSingleRequestComponent : Entitas.IComponent { public int CharId; }
    [UI]
    public sealed class UICharSelectedRequestComponent : Entitas.IComponent { }
    //Companions
    [UI]
    public sealed class UICompanionListRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UICompSingleRequestComponent : Entitas.IComponent { public int CompId; }
    [UI]
    public sealed class UICompSelectedRequestComponent : Entitas.IComponent { }
    //Chests
    [UI]
    public sealed class UIChestListRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIFreeChestRequestComponent : Entitas.IComponent { }
    //Missions
    [UI]
    public sealed class UIMissionListRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIChapterListRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UILastSelectedMissionRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIUnlockedMissionRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UINewMissionUnlockedRequestComponent : Entitas.IComponent { }
    //Shop
    [UI]
    public sealed class UIShopIAPsListRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIShopSoftCurrencyPacksRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIPlayerProgressionStateRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UICurrentDailyMissionsRequestComponent : Entitas.IComponent { }
    //Unlocks
    [UI]
    public sealed class UINewCharactersUnlockedRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UINewCompanionUnlockedRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIIapUserDataRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UIWinScreenCharactersequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UITropgyProgressionStateRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UITrophyProgressionListRequestComponent : Entitas.IComponent { }
    [UI]
    public sealed class UISpecialOffersRequestComponent : Entitas.IComponent  { }
}
