/*
 * Holds the string identifiers used for analytics events. These are event ids, group ids, and
 * value strings for restore choices, currencies, run source buttons and finish types.
 * GetRarityName maps a chest type and a rarity to a lowercase label.
 */
using Selrolor.MinisRun;

namespace Selrolor.MinisRun {
    /// <summary>
    /// Separated for each game. Private onces inside each game.
    /// </summary>
    public static class ValvaTorEventsConstants {
        #region EventsID

        /// <summary>
        /// Event ids. The same text can also be a group id; for example, "run" is both EID_RUN and
        /// GID_RUN, so callers must pick the constant that matches the field they fill.
        /// </summary>
        public const string EID_CHEST = "chest";
        public const string EID_CHAR_SELECT = "character-select";
        public const string EID_COMP_SELECT = "companion-select";
        public const string EID_CHAR_UNLOCK = "character-unlock";
        public const string EID_COMP_UNLOCK = "companion-unlock";
        public const string EID_CHAR_UPGRADE = "character-upgrade";
        public const string EID_COMP_UPGRADE = "companion-upgrade";
        public const string EID_RUN = "run";
        public const string EID_FINISH = "finish";
        public const string EID_STARTED = "started";
        public const string EID_PARTS_RECEIVED = "parts-received";
        public const string EID_SCREEN_ENTER = "screen-enter";
        public const string EID_SCREEN_EXIT = "screen-exit";
        public const string EID_CONTINUE_RUN = "continue-run";
        public const string EID_COMPLETE = "complete";
        public const string EID_IAP = "iap";
        public const string EID_FIRST_RUN = "first-run";
        public const string EID_SHARING_QUESTION = "sharing-question";
        public const string EID_GENDER_QUESTION = "gender-question";
        public const string EID_RESTORE = "restore";
        public const string EID_PRIVACY_POLICY_CLICK = "privacy-policy-click";
        public const string EID_EULA_CLICK = "eula-click";
        public const string EID_CONSENT_QUESTION = "consent-question";
        public const string EID_CONSENT_DECISION = "consent-decision";
        public const string EID_PREFERENCES_QUESTION = "preferences-question";
        public const string EID_PREFERENCES_DECISION = "preferences-decision";
        public const string EID_DAILYMISSIONS = "missions";
        public const string EID_LAND_SELECT = "world-select";
        public const string EID_LAND_UNLOCK = "world-unlock";

        #endregion

        #region GroupsID

        /// <summary>
        /// Group ids, kept apart from the event ids even though some strings match.
        /// </summary>
        public const string GID_GC = "gc";
        public const string GID_RUN = "run";
        public const string GID_CHARACTER_INFO = "character-info";
        public const string GID_COMPANION_INFO = "companion-info";
        public const string GID_SCREEN = "screen";
        public const string GID_SCREEN_IAP = "screen-iap";
        public const string GID_SCREEN_RATE_THIS_APP = "screen-rate-this-app";
        public const string GID_VIDEO_OFFERS = "video-offers";
        public const string GID_IAP_CLICK = "iap-click";
        public const string GID_SESSION = "session";
        public const string GID_APP_FEATURES = "app-features";
        public const string GID_USER_STATE = "user-state";
        public const string GID_DATA_PROTECTION = "data-protection";
        public const string GID_LAND_INFO = "world-info";

        #endregion

        /// <summary>
        /// LevelUp and Race chests report their rarity, with Common renamed to "basic" and any
        /// other rarity given as its enum name in lowercase. IAP, Offer and every other chest type
        /// report the chest type name in lowercase instead. For example, an IAP chest gives "iap"
        /// whatever its rarity.
        /// </summary>
        public static string GetRarityName(ChestType chestType, Rarity rarity) {
            switch (chestType) {
                case ChestType.LevelUp:
                case ChestType.Race:
                    return rarity == Rarity.Common ? "basic" : rarity.ToString().ToLower();
                case ChestType.IAP:
                case ChestType.Offer:
                    return chestType.ToString().ToLower();
            }

            // Chest types not listed in the switch reach this line and get the same form as the
            // IAP and Offer case.
            return chestType.ToString().ToLower();
        }

        /// <summary>
        /// Restore values. The text "new" also appears as SOURCE_BUTTON_GO_OUTGAME, so the two can
        /// be told apart only by the field they are written to.
        /// </summary>
        public const string RESTORE_TYPE_UID = "US_UID";
        public const string RESTORE_NEW_SELECTED = "new";
        public const string RESTORE_PREVIOUS_SELECTED = "restored";

        public const string SOFT_CURRENCY_NAME = "coins";
        public const string HARD_CURRENCY_NAME = "diamonds";

        public const string SOURCE_BUTTON_GO_INGAME = "end-run";
        public const string SOURCE_BUTTON_GO_OUTGAME = "new";

        public const string FINISH_TYPE_CANCEL = "cancel";
        public const string FINISH_TYPE_WIN = "win";
        public const string FINISH_TYPE_NO_ENERGY = "no-energy";

        public const string UNDEFINED_VALUE = "undefined";
    }
}
