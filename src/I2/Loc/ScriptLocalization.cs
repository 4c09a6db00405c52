/*
 * Maps fixed localization term keys to typed C# names, so callers read translated text through a
 * compile-checked property instead of writing raw key strings. Each static get-only property
 * passes one literal key to LocalizationManager.GetTranslation and returns that call's result
 * unchanged. Nothing is cached or stored, so every read is a fresh lookup against the current
 * language and the term data loaded at that moment. Top-level properties use bare keys. The three
 * nested static classes put a category name and a slash in front of every key they read, for
 * example "GDPR/submit".
 */
namespace I2.Loc
{
	/// <summary>
	/// Holds no fields, constructor or mutable state; the class is only a set of forwarding
	/// getters, so adding a term means adding one more property of the same shape. The property
	/// name is just the C# handle. The string literal inside each getter is what has to equal a
	/// term in the localization source. Renaming a property therefore leaves lookups unchanged and
	/// only breaks callers, while editing a literal silently points that property at a different
	/// term, or at none.
	/// </summary>
	public static class ScriptLocalization
	{
		public static string NEW_STRINGS
		{ 
			get
			{
				// Every getter in this class and its nested classes passes the same trailing
				// arguments: true, 0, true, false, null, null. In the I2 Localization API these
				// keep right-to-left fixing on with no line-length limit, leave digits untouched
				// by that fixing, skip parameter substitution, supply no parameter root object and
				// give no language override, so the active language is always used. The key here
				// contains a space ("NEW STRINGS"), while the property replaces it with an
				// underscore, which shows that names and keys do not have to match character for
				// character.
				return LocalizationManager.GetTranslation("NEW STRINGS", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Ability terms come in pairs sharing one stem, a "_description" key and a "_name" key.
		/// Keys are listed in ordinal order, so a description always appears just before its name,
		/// because 'd' sorts before 'n'. Showing one ability with its caption reads two properties
		/// and so performs two independent lookups; they cannot drift apart within one language,
		/// but each call reflects whatever language is active at the moment it runs.
		/// </summary>
		public static string abilities_agent_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_agent_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_agent_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_agent_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_dragon_blast_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_dragon_blast_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_dragon_blast_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_dragon_blast_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_fairy_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_fairy_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_fairy_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_fairy_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_firefighter_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_firefighter_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_firefighter_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_firefighter_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// "giant_speedup", "speedup" and "speedup_spawn" are three distinct stems, each with its
		/// own pair of terms. Reading abilities_speedup_name never returns the text of the giant or
		/// spawn variants, even though the keys share a substring.
		/// </summary>
		public static string abilities_giant_speedup_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_giant_speedup_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_giant_speedup_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_giant_speedup_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_hamsterball_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_hamsterball_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_hamsterball_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_hamsterball_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_magnet_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_magnet_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_magnet_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_magnet_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_police_car_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_police_car_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_police_car_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_police_car_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The random power-up ability has its own description and name terms; no code here picks a
		/// random entry. Only the fixed keys "abilities_random_powerup_description" and
		/// "abilities_random_powerup_name" are read.
		/// </summary>
		public static string abilities_random_powerup_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_random_powerup_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_random_powerup_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_random_powerup_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Revive has its own ability-name term. It is separate from the revive_save_me and
		/// resurect_save_me keys further down, so changing this term's translation does not change
		/// those buttons.
		/// </summary>
		public static string abilities_revive_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_revive_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_revive_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_revive_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_robot_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_robot_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_robot_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_robot_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_score_bonus_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_score_bonus_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_score_bonus_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_score_bonus_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_shield_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_shield_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_shield_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_shield_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_skate_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_skate_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_skate_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_skate_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_speedup_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_speedup_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_speedup_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_speedup_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_speedup_spawn_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_speedup_spawn_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_speedup_spawn_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_speedup_spawn_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_star_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_star_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_star_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_star_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_superman_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_superman_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_superman_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_superman_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_surfer_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_surfer_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_surfer_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_surfer_name", true, 0, true, false, null, null);
			}
		}

		public static string abilities_ufo_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_ufo_description", true, 0, true, false, null, null);
			}
		}

		public static string abilities_ufo_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("abilities_ufo_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The two age-gate terms are separate keys. A screen that shows both a title and a
		/// selection prompt needs two reads, and if the term data lacks one of them only that one
		/// is affected.
		/// </summary>
		public static string age_gate_selection
		{ 
			get
			{
				return LocalizationManager.GetTranslation("age_gate_selection", true, 0, true, false, null, null);
			}
		}

		public static string age_gate_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("age_gate_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// application_name and application_name_short are independent terms, and neither is linked
		/// to Store_description.App_name near the end of the file. That entry reads "Store
		/// description/App name", a different key, so editing one translation leaves the others as
		/// they are.
		/// </summary>
		public static string application_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("application_name", true, 0, true, false, null, null);
			}
		}

		public static string application_name_short
		{ 
			get
			{
				return LocalizationManager.GetTranslation("application_name_short", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Parameter substitution is switched off by the false argument. If the translated text for
		/// this term carries a placeholder for the level, it comes back unfilled, and the caller
		/// must insert the number itself.
		/// </summary>
		public static string available_from_level
		{ 
			get
			{
				return LocalizationManager.GetTranslation("available_from_level", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Buddy rarity has three tier terms: common, epic and rare. The character rarity terms at
		/// character_common onward use the same three tier words under the "character_" prefix, so
		/// code that builds a tier label has to choose the prefix that matches the item type.
		/// </summary>
		public static string buddy_common
		{ 
			get
			{
				return LocalizationManager.GetTranslation("buddy_common", true, 0, true, false, null, null);
			}
		}

		public static string buddy_epic
		{ 
			get
			{
				return LocalizationManager.GetTranslation("buddy_epic", true, 0, true, false, null, null);
			}
		}

		public static string buddy_rare
		{ 
			get
			{
				return LocalizationManager.GetTranslation("buddy_rare", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Title and description for the missing-diamonds prompt are two separate terms, read one
		/// at a time. The keys use "diamonds", while the shop title key further down is spelled
		/// "shop_diamons_title"; code that builds keys from a shared word will not hit both.
		/// </summary>
		public static string buy_missing_diamonds_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("buy_missing_diamonds_description", true, 0, true, false, null, null);
			}
		}

		public static string buy_missing_diamonds_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("buy_missing_diamonds_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Character terms run from index 0 through 9, a name and a welcome each, so there are
		/// twenty properties in all. No accessor here takes an index. To get the name for character
		/// 3 a caller either reads character_3_name, which resolves to key "character_3_name", or
		/// builds that key string and calls GetTranslation directly, which loses the compile-time
		/// check a typo would otherwise hit.
		/// </summary>
		public static string character_0_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_0_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Welcome terms share the character index with the name terms: index 0 uses
		/// "character_0_name" and "character_0_welcome". The pairing exists only through the shared
		/// digit in the key, and nothing in the code enforces it.
		/// </summary>
		public static string character_0_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_0_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_1_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_1_name", true, 0, true, false, null, null);
			}
		}

		public static string character_1_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_1_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_2_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_2_name", true, 0, true, false, null, null);
			}
		}

		public static string character_2_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_2_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_3_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_3_name", true, 0, true, false, null, null);
			}
		}

		public static string character_3_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_3_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_4_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_4_name", true, 0, true, false, null, null);
			}
		}

		public static string character_4_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_4_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_5_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_5_name", true, 0, true, false, null, null);
			}
		}

		public static string character_5_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_5_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_6_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_6_name", true, 0, true, false, null, null);
			}
		}

		public static string character_6_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_6_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_7_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_7_name", true, 0, true, false, null, null);
			}
		}

		public static string character_7_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_7_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_8_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_8_name", true, 0, true, false, null, null);
			}
		}

		public static string character_8_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_8_welcome", true, 0, true, false, null, null);
			}
		}

		public static string character_9_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_9_name", true, 0, true, false, null, null);
			}
		}

		public static string character_9_welcome
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_9_welcome", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Character rarity labels share their tier words with the buddy_ set above but are read
		/// from their own keys. A translation can differ between the two sets even for the same
		/// tier.
		/// </summary>
		public static string character_common
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_common", true, 0, true, false, null, null);
			}
		}

		public static string character_epic
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_epic", true, 0, true, false, null, null);
			}
		}

		public static string character_rare
		{ 
			get
			{
				return LocalizationManager.GetTranslation("character_rare", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Chest content terms use the singular prefix "chest_", while chest name terms further
		/// down use "chests_". A key built as "chest_" + tier + "_name" will therefore not match
		/// any property here; the name keys start "chests_".
		/// </summary>
		public static string chest_basic_content
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_basic_content", true, 0, true, false, null, null);
			}
		}

		public static string chest_epic_content
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_epic_content", true, 0, true, false, null, null);
			}
		}

		public static string chest_free_content
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_free_content", true, 0, true, false, null, null);
			}
		}

		public static string chest_legendary_content
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_legendary_content", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The opening result and opening upgrade texts are two different terms. A flow that shows
		/// both reads them separately, and each reflects the language active at the moment of its
		/// own read.
		/// </summary>
		public static string chest_opening_result
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_opening_result", true, 0, true, false, null, null);
			}
		}

		public static string chest_opening_upgrade
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_opening_upgrade", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The purchase-limit popup has a title term and a description term, listed
		/// description-first by ordinal sort. Like the other pairs here, the two are read and
		/// updated independently.
		/// </summary>
		public static string chest_purchase_limit_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_purchase_limit_description", true, 0, true, false, null, null);
			}
		}

		public static string chest_purchase_limit_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_purchase_limit_title", true, 0, true, false, null, null);
			}
		}

		public static string chest_rare_content
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chest_rare_content", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Chest name terms cover basic, chest, epic, free, legendary and rare under "chests_". The
		/// matching content terms above use "chest_" and have no entry for the generic "chest"
		/// stem, so not every name has a matching content term.
		/// </summary>
		public static string chests_basic_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_basic_name", true, 0, true, false, null, null);
			}
		}

		public static string chests_chest_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_chest_name", true, 0, true, false, null, null);
			}
		}

		public static string chests_epic_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_epic_name", true, 0, true, false, null, null);
			}
		}

		public static string chests_free_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_free_name", true, 0, true, false, null, null);
			}
		}

		public static string chests_legendary_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_legendary_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// These two announcement terms are keyed by reward type, character or companion. The key
		/// does not encode which character or companion was won, so any specific name has to come
		/// from a separate lookup such as character_N_name or companion_N_name.
		/// </summary>
		public static string chests_new_character
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_new_character", true, 0, true, false, null, null);
			}
		}

		public static string chests_new_companion
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_new_companion", true, 0, true, false, null, null);
			}
		}

		public static string chests_rare_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("chests_rare_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The splash description and title are two independent terms read by key. Nothing in this
		/// class decides when or where they are shown; it only returns their text.
		/// </summary>
		public static string china_splash_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("china_splash_description", true, 0, true, false, null, null);
			}
		}

		public static string china_splash_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("china_splash_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Companion name terms run from 1 through 8, while character terms start at 0. An index
		/// shared between the two sets must be shifted by one. For example, companion index 1 maps
		/// to key "companion_1_name", but character index 1 is the second character,
		/// "character_1_name".
		/// </summary>
		public static string companion_1_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_1_name", true, 0, true, false, null, null);
			}
		}

		public static string companion_2_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_2_name", true, 0, true, false, null, null);
			}
		}

		public static string companion_3_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_3_name", true, 0, true, false, null, null);
			}
		}

		public static string companion_4_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_4_name", true, 0, true, false, null, null);
			}
		}

		public static string companion_5_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_5_name", true, 0, true, false, null, null);
			}
		}

		public static string companion_6_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_6_name", true, 0, true, false, null, null);
			}
		}

		public static string companion_7_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_7_name", true, 0, true, false, null, null);
			}
		}

		public static string companion_8_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("companion_8_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// General confirmation and button terms have no prefix. Each reads one fixed key, and a
		/// missing term affects only the properties that read it.
		/// </summary>
		public static string confirmation_are_sure
		{ 
			get
			{
				return LocalizationManager.GetTranslation("confirmation_are_sure", true, 0, true, false, null, null);
			}
		}

		public static string continue_button
		{ 
			get
			{
				return LocalizationManager.GetTranslation("continue_button", true, 0, true, false, null, null);
			}
		}

		public static string copyright_others
		{ 
			get
			{
				return LocalizationManager.GetTranslation("copyright_others", true, 0, true, false, null, null);
			}
		}

		public static string copyright_outfit_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("copyright_outfit_name", true, 0, true, false, null, null);
			}
		}

		public static string copyright_term
		{ 
			get
			{
				return LocalizationManager.GetTranslation("copyright_term", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// "country" and "country_code" are standalone terms, separate from the per-country keys
		/// below. Reading country_code returns the translation of the key "country_code" itself,
		/// not any particular country's entry.
		/// </summary>
		public static string country
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country", true, 0, true, false, null, null);
			}
		}

		public static string country_code
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Per-country terms follow the pattern "country_code_" plus a two-letter upper-case
		/// suffix, in alphabetical order from AD to ZW; there are 195 of them. A region code whose
		/// suffix is not listed has no property. Code that turns a runtime code such as "FR" into
		/// text must either switch over these properties or build "country_code_FR" and call
		/// GetTranslation directly, and only the first is checked at compile time.
		/// </summary>
		public static string country_code_AD
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AD", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AF
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AF", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AL
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AL", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AU
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AU", true, 0, true, false, null, null);
			}
		}

		public static string country_code_AZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_AZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BB
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BB", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BD
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BD", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BF
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BF", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BH
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BH", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BI
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BI", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BJ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BJ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BS
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BS", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BW
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BW", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_BZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_BZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CD
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CD", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CF
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CF", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CH
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CH", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CI
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CI", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CL
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CL", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CU
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CU", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CV
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CV", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_CZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_CZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_DE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_DE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_DJ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_DJ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_DK
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_DK", true, 0, true, false, null, null);
			}
		}

		public static string country_code_DM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_DM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_DO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_DO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_DZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_DZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_EC
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_EC", true, 0, true, false, null, null);
			}
		}

		public static string country_code_EE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_EE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_EG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_EG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ER
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ER", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ES
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ES", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ET
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ET", true, 0, true, false, null, null);
			}
		}

		public static string country_code_FI
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_FI", true, 0, true, false, null, null);
			}
		}

		public static string country_code_FJ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_FJ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_FM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_FM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_FR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_FR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GB
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GB", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GD
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GD", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GH
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GH", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GQ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GQ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GW
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GW", true, 0, true, false, null, null);
			}
		}

		public static string country_code_GY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_GY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_HN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_HN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_HR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_HR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_HT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_HT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_HU
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_HU", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Suffixes such as ID, IN, IS, DO, NO and TO are only two-letter suffixes, and the
		/// "country_code_" prefix keeps each property name a valid identifier. The key literal is
		/// matched as written, so "country_code_ID" needs a term with exactly that text.
		/// </summary>
		public static string country_code_ID
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ID", true, 0, true, false, null, null);
			}
		}

		public static string country_code_IE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_IE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_IL
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_IL", true, 0, true, false, null, null);
			}
		}

		public static string country_code_IN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_IN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_IQ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_IQ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_IR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_IR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_IS
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_IS", true, 0, true, false, null, null);
			}
		}

		public static string country_code_IT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_IT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_JM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_JM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_JO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_JO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_JP
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_JP", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KH
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KH", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KI
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KI", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KP
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KP", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KW
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KW", true, 0, true, false, null, null);
			}
		}

		public static string country_code_KZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_KZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LB
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LB", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LC
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LC", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LI
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LI", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LK
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LK", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LS
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LS", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LU
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LU", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LV
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LV", true, 0, true, false, null, null);
			}
		}

		public static string country_code_LY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_LY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MC
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MC", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MD
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MD", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ME
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ME", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MH
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MH", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MK
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MK", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ML
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ML", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MU
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MU", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MV
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MV", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MW
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MW", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MX
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MX", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_MZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_MZ", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The suffix NA is an ordinary country entry with no special meaning in this code. Reading
		/// the property looks up the literal key "country_code_NA" like any other country.
		/// </summary>
		public static string country_code_NA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NI
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NI", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NL
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NL", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NP
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NP", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_NZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_NZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_OM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_OM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PH
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PH", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PK
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PK", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PL
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PL", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PS
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PS", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PW
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PW", true, 0, true, false, null, null);
			}
		}

		public static string country_code_PY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_PY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_QA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_QA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_RO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_RO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_RS
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_RS", true, 0, true, false, null, null);
			}
		}

		public static string country_code_RU
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_RU", true, 0, true, false, null, null);
			}
		}

		public static string country_code_RW
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_RW", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SB
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SB", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SC
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SC", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SD
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SD", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SI
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SI", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SK
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SK", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SL
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SL", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SS
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SS", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ST
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ST", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SV
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SV", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_SZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_SZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TD
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TD", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TG", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TH
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TH", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TJ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TJ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TL
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TL", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TO
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TO", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TR
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TR", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TT
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TT", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TV
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TV", true, 0, true, false, null, null);
			}
		}

		public static string country_code_TZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_TZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_UA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_UA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_UG
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_UG", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Entries in this list do not depend on each other. Removing or renaming one country term
		/// affects only the property that reads that exact key.
		/// </summary>
		public static string country_code_US
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_US", true, 0, true, false, null, null);
			}
		}

		public static string country_code_UY
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_UY", true, 0, true, false, null, null);
			}
		}

		public static string country_code_UZ
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_UZ", true, 0, true, false, null, null);
			}
		}

		public static string country_code_VA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_VA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_VC
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_VC", true, 0, true, false, null, null);
			}
		}

		public static string country_code_VE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_VE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_VN
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_VN", true, 0, true, false, null, null);
			}
		}

		public static string country_code_VU
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_VU", true, 0, true, false, null, null);
			}
		}

		public static string country_code_WS
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_WS", true, 0, true, false, null, null);
			}
		}

		public static string country_code_YE
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_YE", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ZA
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ZA", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ZM
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ZM", true, 0, true, false, null, null);
			}
		}

		public static string country_code_ZW
		{ 
			get
			{
				return LocalizationManager.GetTranslation("country_code_ZW", true, 0, true, false, null, null);
			}
		}

		public static string crnt_game_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("crnt_game_description", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Daily-mission terms all start with "daily_mission_". Score-collection entries come in up
		/// to three size forms per item kind: a base key, then "_big", then "_medium", which is the
		/// order ordinal sorting gives. A lookup for a given size must add the suffix explicitly,
		/// since the base key is not a "small" form that the library would extend.
		/// </summary>
		public static string daily_mission_claim_button
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_claim_button", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Booster collection terms cover giant, magnet, score multiplier, speedup and upgrade
		/// score. Each is its own key. A booster kind without a matching property here has no
		/// daily-mission text in this class.
		/// </summary>
		public static string daily_mission_collect_booster_giant
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_booster_giant", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_booster_magnet
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_booster_magnet", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_booster_score_multiplier
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_booster_score_multiplier", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_booster_speedup
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_booster_speedup", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_booster_upgrade_score
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_booster_upgrade_score", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Coin collection has a base term and a "_big" term but no "_medium" term, unlike the
		/// score items below. Code that always appends a size suffix would find nothing for a
		/// medium coin entry.
		/// </summary>
		public static string daily_mission_collect_coins
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_coins", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_coins_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_coins_big", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_cake
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_cake", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_cake_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_cake_big", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_cake_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_cake_medium", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_candy
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_candy", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_candy_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_candy_big", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_candy_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_candy_medium", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_fruit
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_fruit", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_fruit_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_fruit_big", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_fruit_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_fruit_medium", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The daily-mission key writes "ice_cream" with an underscore, while the mission_ keys
		/// further down write "icecream" without one. A single item name cannot build both keys by
		/// prefix alone; the two sets must be mapped separately.
		/// </summary>
		public static string daily_mission_collect_score_ice_cream
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_ice_cream", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_ice_cream_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_ice_cream_big", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_ice_cream_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_ice_cream_medium", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_jelly
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_jelly", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_jelly_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_jelly_big", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_jelly_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_jelly_medium", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_tasty
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_tasty", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_tasty_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_tasty_big", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_collect_score_tasty_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_collect_score_tasty_medium", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Completion, daily reward and reward-wait texts are separate terms. If the wait text
		/// needs a remaining time filled in, that is left to the caller, because parameters are not
		/// applied by these getters.
		/// </summary>
		public static string daily_mission_completed
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_completed", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_daily_reward
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_daily_reward", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_daily_reward_wait
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_daily_reward_wait", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_destroy_obstacles
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_destroy_obstacles", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The exchange popup's description and title come from two keys, listed description-first.
		/// Both are read at call time, so a dialog built from them reflects the language active
		/// when it was built.
		/// </summary>
		public static string daily_mission_exchange_desc
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_exchange_desc", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_exchange_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_exchange_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// "daily_mission_free" and "daily_mission_free_video" are distinct terms. The second is
		/// not the first with a suffix added at runtime; each returns only its own translation.
		/// </summary>
		public static string daily_mission_free
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_free", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_free_video
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_free_video", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_go_to_button
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_go_to_button", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_open_chests
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_open_chests", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_play_run
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_play_run", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_refreshed
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_refreshed", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_reward_collected
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_reward_collected", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Upgrade mission terms exist for character and companion. They sit beside the
		/// chests_new_character and chests_new_companion terms but are read from unrelated keys.
		/// </summary>
		public static string daily_mission_upgrade_character
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_upgrade_character", true, 0, true, false, null, null);
			}
		}

		public static string daily_mission_upgrade_companion
		{ 
			get
			{
				return LocalizationManager.GetTranslation("daily_mission_upgrade_companion", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The key keeps an upper-case "A" in "disable_Ad_tracking" exactly as written here.
		/// Changing the letter case in the literal changes which term text is requested.
		/// </summary>
		public static string disable_Ad_tracking
		{ 
			get
			{
				return LocalizationManager.GetTranslation("disable_Ad_tracking", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Keys in this group begin with "explenation_", and the property names copy that spelling.
		/// Changing the spelling in a literal makes the getter request a different key, which would
		/// then need a matching term.
		/// </summary>
		public static string explenation_get_parts
		{ 
			get
			{
				return LocalizationManager.GetTranslation("explenation_get_parts", true, 0, true, false, null, null);
			}
		}

		public static string explenation_go_to_shop
		{ 
			get
			{
				return LocalizationManager.GetTranslation("explenation_go_to_shop", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Coin and gem shortage prompts each have their own title and description terms, and there
		/// is a separate buy_missing_diamonds pair near the top. Choosing the right pair depends on
		/// which currency the caller is handling; nothing here picks it.
		/// </summary>
		public static string explenation_not_enough_coins_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("explenation_not_enough_coins_description", true, 0, true, false, null, null);
			}
		}

		public static string explenation_not_enough_coins_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("explenation_not_enough_coins_title", true, 0, true, false, null, null);
			}
		}

		public static string explenation_not_enough_gems_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("explenation_not_enough_gems_description", true, 0, true, false, null, null);
			}
		}

		public static string explenation_not_enough_gems_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("explenation_not_enough_gems_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// General yes, no, skip and level labels are shared short terms. Any screen reading them
		/// gets the same translation, so changing one term's text changes every place that reads
		/// the property.
		/// </summary>
		public static string general_level
		{ 
			get
			{
				return LocalizationManager.GetTranslation("general_level", true, 0, true, false, null, null);
			}
		}

		public static string general_no
		{ 
			get
			{
				return LocalizationManager.GetTranslation("general_no", true, 0, true, false, null, null);
			}
		}

		public static string general_skip
		{ 
			get
			{
				return LocalizationManager.GetTranslation("general_skip", true, 0, true, false, null, null);
			}
		}

		public static string general_yes
		{ 
			get
			{
				return LocalizationManager.GetTranslation("general_yes", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The give-up confirmation has a title key and an endless-mode description key. No general
		/// give-up description key appears among these properties.
		/// </summary>
		public static string give_up_confirmation_endless_desc
		{ 
			get
			{
				return LocalizationManager.GetTranslation("give_up_confirmation_endless_desc", true, 0, true, false, null, null);
			}
		}

		public static string give_up_confirmation_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("give_up_confirmation_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// "highscore" and "score" are separate terms with separate translations; the first is not
		/// built from the second.
		/// </summary>
		public static string highscore
		{ 
			get
			{
				return LocalizationManager.GetTranslation("highscore", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// In-app purchase messages come in title and description pairs for three outcomes: not
		/// available, cancelled and failed. The caller chooses the pair from the purchase result;
		/// these getters only return text.
		/// </summary>
		public static string iap_not_available_desc
		{ 
			get
			{
				return LocalizationManager.GetTranslation("iap_not_available_desc", true, 0, true, false, null, null);
			}
		}

		public static string iap_not_available_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("iap_not_available_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This in-app purchase info term stands alone, without a title or description partner. It
		/// reads the single key "iap_paiduser_info".
		/// </summary>
		public static string iap_paiduser_info
		{ 
			get
			{
				return LocalizationManager.GetTranslation("iap_paiduser_info", true, 0, true, false, null, null);
			}
		}

		public static string iap_transaction_cancelled_desc
		{ 
			get
			{
				return LocalizationManager.GetTranslation("iap_transaction_cancelled_desc", true, 0, true, false, null, null);
			}
		}

		public static string iap_transaction_cancelled_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("iap_transaction_cancelled_title", true, 0, true, false, null, null);
			}
		}

		public static string iap_transaction_failed_desc
		{ 
			get
			{
				return LocalizationManager.GetTranslation("iap_transaction_failed_desc", true, 0, true, false, null, null);
			}
		}

		public static string iap_transaction_failed_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("iap_transaction_failed_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The lands preview description and unlock texts are separate keys. Any number of lands or
		/// level to show must be inserted by the caller, since parameters are not applied here.
		/// </summary>
		public static string lands_preview_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("lands_preview_description", true, 0, true, false, null, null);
			}
		}

		public static string lands_preview_unlock
		{ 
			get
			{
				return LocalizationManager.GetTranslation("lands_preview_unlock", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Level name terms cover levels 1 through 20, but are listed in ordinal key order, not
		/// numeric order. "level_10_name" through "level_19_name" come first, then "level_1_name",
		/// because the underscore (0x5F) sorts after the digits 0x30–0x39. "level_20_name" then
		/// precedes "level_2_name" for the same reason.
		/// </summary>
		public static string level_10_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_10_name", true, 0, true, false, null, null);
			}
		}

		public static string level_11_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_11_name", true, 0, true, false, null, null);
			}
		}

		public static string level_12_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_12_name", true, 0, true, false, null, null);
			}
		}

		public static string level_13_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_13_name", true, 0, true, false, null, null);
			}
		}

		public static string level_14_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_14_name", true, 0, true, false, null, null);
			}
		}

		public static string level_15_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_15_name", true, 0, true, false, null, null);
			}
		}

		public static string level_16_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_16_name", true, 0, true, false, null, null);
			}
		}

		public static string level_17_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_17_name", true, 0, true, false, null, null);
			}
		}

		public static string level_18_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_18_name", true, 0, true, false, null, null);
			}
		}

		public static string level_19_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_19_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Level 1 appears here, after level 19, only because of ordinal sorting. Its key is
		/// "level_1_name", with no leading zero, so code that formats the index as "01" would miss
		/// it.
		/// </summary>
		public static string level_1_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_1_name", true, 0, true, false, null, null);
			}
		}

		public static string level_20_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_20_name", true, 0, true, false, null, null);
			}
		}

		public static string level_2_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_2_name", true, 0, true, false, null, null);
			}
		}

		public static string level_3_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_3_name", true, 0, true, false, null, null);
			}
		}

		public static string level_4_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_4_name", true, 0, true, false, null, null);
			}
		}

		public static string level_5_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_5_name", true, 0, true, false, null, null);
			}
		}

		public static string level_6_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_6_name", true, 0, true, false, null, null);
			}
		}

		public static string level_7_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_7_name", true, 0, true, false, null, null);
			}
		}

		public static string level_8_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_8_name", true, 0, true, false, null, null);
			}
		}

		public static string level_9_name
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_9_name", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The collection screen title, level header and unlock texts are independent of the
		/// numbered level name terms. The header does not combine a level's name by itself.
		/// </summary>
		public static string level_collection_screen_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_collection_screen_title", true, 0, true, false, null, null);
			}
		}

		public static string level_header
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_header", true, 0, true, false, null, null);
			}
		}

		public static string level_unlocked
		{ 
			get
			{
				return LocalizationManager.GetTranslation("level_unlocked", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Four reminder message terms and four title terms share a digit suffix, 1 to 4. Title k
		/// pairs with message k only by that digit. A string read here is a snapshot in the
		/// language active at that moment, so text handed to something else keeps that language
		/// even if the player switches later.
		/// </summary>
		public static string local_notification_backtogame_message1
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_message1", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_backtogame_message2
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_message2", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_backtogame_message3
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_message3", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_backtogame_message4
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_message4", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_backtogame_title1
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_title1", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_backtogame_title2
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_title2", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_backtogame_title3
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_title3", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_backtogame_title4
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_backtogame_title4", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The notification key writes "dailymission" as one word, while the mission-screen keys
		/// use "daily_mission_". A caller building the key from the mission prefix will not reach
		/// this term.
		/// </summary>
		public static string local_notification_dailymission_message
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_dailymission_message", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_dailymission_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_dailymission_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The free-chest reminder has its own title and message terms. They are unrelated to
		/// chests_free_name and chest_free_content, so each text can be translated on its own.
		/// </summary>
		public static string local_notification_free_chest_message
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_free_chest_message", true, 0, true, false, null, null);
			}
		}

		public static string local_notification_free_chest_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("local_notification_free_chest_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Mission-screen collection terms start with "mission_collect_" and use the same base,
		/// "_big" and "_medium" scheme as the daily set. The item word is spelled "icecream" here,
		/// not "ice_cream".
		/// </summary>
		public static string mission_collect_coins
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_coins", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_coins_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_coins_big", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_cake
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_cake", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_cake_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_cake_big", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_cake_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_cake_medium", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_candy
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_candy", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_candy_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_candy_big", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_candy_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_candy_medium", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_fruit
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_fruit", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_fruit_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_fruit_big", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_fruit_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_fruit_medium", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Key literal "mission_collect_score_icecream" has no underscore inside the item word.
		/// Renaming this term to match the daily-mission spelling would require changing this
		/// literal as well.
		/// </summary>
		public static string mission_collect_score_icecream
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_icecream", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_icecream_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_icecream_big", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_icecream_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_icecream_medium", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_jelly
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_jelly", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_jelly_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_jelly_big", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_jelly_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_jelly_medium", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_tasty
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_tasty", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_tasty_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_tasty_big", true, 0, true, false, null, null);
			}
		}

		public static string mission_collect_score_tasty_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_score_tasty_medium", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The collection title and details-reward texts are separate from the per-item collection
		/// terms above. A mission panel made from them reads several keys, one lookup per read.
		/// </summary>
		public static string mission_collect_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_collect_title", true, 0, true, false, null, null);
			}
		}

		public static string mission_details_reward
		{ 
			get
			{
				return LocalizationManager.GetTranslation("mission_details_reward", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The no-internet message has a description term and a title term. Nothing here checks
		/// connectivity; these getters only return the text.
		/// </summary>
		public static string no_internet_desc
		{ 
			get
			{
				return LocalizationManager.GetTranslation("no_internet_desc", true, 0, true, false, null, null);
			}
		}

		public static string no_internet_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("no_internet_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The pause screen's continue and exit labels are separate from the top-level
		/// continue_button term. A translation change to one does not affect the others.
		/// </summary>
		public static string pause_continue
		{ 
			get
			{
				return LocalizationManager.GetTranslation("pause_continue", true, 0, true, false, null, null);
			}
		}

		public static string pause_exit
		{ 
			get
			{
				return LocalizationManager.GetTranslation("pause_exit", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Privacy terms cover country, e-privacy heading and content, EULA, policy and title. The
		/// nested GDPR class further down reads a different set of keys, all under the "GDPR/"
		/// category.
		/// </summary>
		public static string privacy_country
		{ 
			get
			{
				return LocalizationManager.GetTranslation("privacy_country", true, 0, true, false, null, null);
			}
		}

		public static string privacy_e_privacy
		{ 
			get
			{
				return LocalizationManager.GetTranslation("privacy_e_privacy", true, 0, true, false, null, null);
			}
		}

		public static string privacy_e_privacy_content
		{ 
			get
			{
				return LocalizationManager.GetTranslation("privacy_e_privacy_content", true, 0, true, false, null, null);
			}
		}

		public static string privacy_eula
		{ 
			get
			{
				return LocalizationManager.GetTranslation("privacy_eula", true, 0, true, false, null, null);
			}
		}

		public static string privacy_policy
		{ 
			get
			{
				return LocalizationManager.GetTranslation("privacy_policy", true, 0, true, false, null, null);
			}
		}

		public static string privacy_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("privacy_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// "push_notification" is a single standalone term. The local_notification_ keys above are
		/// a separate family.
		/// </summary>
		public static string push_notification
		{ 
			get
			{
				return LocalizationManager.GetTranslation("push_notification", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The quit confirmation has a title and a description; a yes or no answer would reuse
		/// general_yes and general_no from above.
		/// </summary>
		public static string quit_confirmation_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("quit_confirmation_description", true, 0, true, false, null, null);
			}
		}

		public static string quit_confirmation_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("quit_confirmation_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Rate-me prompt texts are four separate terms: dislike, later, now and title. A dialog
		/// that shows all four makes four lookups.
		/// </summary>
		public static string rate_me_dont_like
		{ 
			get
			{
				return LocalizationManager.GetTranslation("rate_me_dont_like", true, 0, true, false, null, null);
			}
		}

		public static string rate_me_later
		{ 
			get
			{
				return LocalizationManager.GetTranslation("rate_me_later", true, 0, true, false, null, null);
			}
		}

		public static string rate_me_now
		{ 
			get
			{
				return LocalizationManager.GetTranslation("rate_me_now", true, 0, true, false, null, null);
			}
		}

		public static string rate_me_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("rate_me_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Restore terms here cover the button and a confirm dialog with description, question and
		/// title. settings_restore_purchase further down is a different key with its own
		/// translation.
		/// </summary>
		public static string restore_button
		{ 
			get
			{
				return LocalizationManager.GetTranslation("restore_button", true, 0, true, false, null, null);
			}
		}

		public static string restore_confirm_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("restore_confirm_description", true, 0, true, false, null, null);
			}
		}

		public static string restore_confirm_question
		{ 
			get
			{
				return LocalizationManager.GetTranslation("restore_confirm_question", true, 0, true, false, null, null);
			}
		}

		public static string restore_confirm_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("restore_confirm_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The single "Next" label for the result screen is read from key "result_next".
		/// </summary>
		public static string result_next
		{ 
			get
			{
				return LocalizationManager.GetTranslation("result_next", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Two save-me terms exist, "resurect_save_me" and "revive_save_me". They are separate keys
		/// and can hold different text. Each literal must match its term exactly as spelled here.
		/// </summary>
		public static string resurect_save_me
		{ 
			get
			{
				return LocalizationManager.GetTranslation("resurect_save_me", true, 0, true, false, null, null);
			}
		}

		public static string revive_save_me
		{ 
			get
			{
				return LocalizationManager.GetTranslation("revive_save_me", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Reward-video unavailability uses an abbreviated "avail" in both keys. Title and
		/// description are read independently.
		/// </summary>
		public static string reward_video_not_avail_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("reward_video_not_avail_description", true, 0, true, false, null, null);
			}
		}

		public static string reward_video_not_avail_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("reward_video_not_avail_title", true, 0, true, false, null, null);
			}
		}

		public static string rights_reserved
		{ 
			get
			{
				return LocalizationManager.GetTranslation("rights_reserved", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Score labels cover base, initial, new and popup. Any numeric score must be inserted by
		/// the caller, because parameter substitution is switched off in every getter here.
		/// </summary>
		public static string score
		{ 
			get
			{
				return LocalizationManager.GetTranslation("score", true, 0, true, false, null, null);
			}
		}

		public static string score_initial
		{ 
			get
			{
				return LocalizationManager.GetTranslation("score_initial", true, 0, true, false, null, null);
			}
		}

		public static string score_new
		{ 
			get
			{
				return LocalizationManager.GetTranslation("score_new", true, 0, true, false, null, null);
			}
		}

		public static string score_popup
		{ 
			get
			{
				return LocalizationManager.GetTranslation("score_popup", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Selection screen labels cover collect parts, info, maxed, select, selected and upgrade.
		/// The caller chooses the label from its own state; these getters only supply the text.
		/// </summary>
		public static string selection_collect_parts
		{ 
			get
			{
				return LocalizationManager.GetTranslation("selection_collect_parts", true, 0, true, false, null, null);
			}
		}

		public static string selection_info
		{ 
			get
			{
				return LocalizationManager.GetTranslation("selection_info", true, 0, true, false, null, null);
			}
		}

		public static string selection_maxed
		{ 
			get
			{
				return LocalizationManager.GetTranslation("selection_maxed", true, 0, true, false, null, null);
			}
		}

		public static string selection_select
		{ 
			get
			{
				return LocalizationManager.GetTranslation("selection_select", true, 0, true, false, null, null);
			}
		}

		public static string selection_selected
		{ 
			get
			{
				return LocalizationManager.GetTranslation("selection_selected", true, 0, true, false, null, null);
			}
		}

		public static string selection_upgrade
		{ 
			get
			{
				return LocalizationManager.GetTranslation("selection_upgrade", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Settings labels are separate terms, each read from its own "settings_" key.
		/// </summary>
		public static string settings_connect_game_center
		{ 
			get
			{
				return LocalizationManager.GetTranslation("settings_connect_game_center", true, 0, true, false, null, null);
			}
		}

		public static string settings_contact
		{ 
			get
			{
				return LocalizationManager.GetTranslation("settings_contact", true, 0, true, false, null, null);
			}
		}

		public static string settings_music_option
		{ 
			get
			{
				return LocalizationManager.GetTranslation("settings_music_option", true, 0, true, false, null, null);
			}
		}

		public static string settings_privacy_and_legal
		{ 
			get
			{
				return LocalizationManager.GetTranslation("settings_privacy_and_legal", true, 0, true, false, null, null);
			}
		}

		public static string settings_restore_purchase
		{ 
			get
			{
				return LocalizationManager.GetTranslation("settings_restore_purchase", true, 0, true, false, null, null);
			}
		}

		public static string settings_sound_option
		{ 
			get
			{
				return LocalizationManager.GetTranslation("settings_sound_option", true, 0, true, false, null, null);
			}
		}

		public static string settings_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("settings_title", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Shop keys include "shop_coins_desription" and "shop_diamons_title", and the property
		/// names use the same spelling. Code building keys as "shop_" + currency + "_title" from
		/// "diamonds" would miss the second one.
		/// </summary>
		public static string shop_chests_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_chests_title", true, 0, true, false, null, null);
			}
		}

		public static string shop_coins_desription
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_coins_desription", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Coin pack sizes are big, medium and small, each with its own term. The in-app purchase
		/// packs below use the same three size words under "shop_iap_pack_".
		/// </summary>
		public static string shop_coins_pack_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_coins_pack_big", true, 0, true, false, null, null);
			}
		}

		public static string shop_coins_pack_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_coins_pack_medium", true, 0, true, false, null, null);
			}
		}

		public static string shop_coins_pack_small
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_coins_pack_small", true, 0, true, false, null, null);
			}
		}

		public static string shop_coins_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_coins_title", true, 0, true, false, null, null);
			}
		}

		public static string shop_diamons_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_diamons_title", true, 0, true, false, null, null);
			}
		}

		public static string shop_free
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_free", true, 0, true, false, null, null);
			}
		}

		public static string shop_iap_character_policeofficertom
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_iap_character_policeofficertom", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The in-app purchase pack and description terms mirror the coin set above but use
		/// different keys, so the same size word can be translated differently in each set.
		/// </summary>
		public static string shop_iap_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_iap_description", true, 0, true, false, null, null);
			}
		}

		public static string shop_iap_pack_big
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_iap_pack_big", true, 0, true, false, null, null);
			}
		}

		public static string shop_iap_pack_medium
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_iap_pack_medium", true, 0, true, false, null, null);
			}
		}

		public static string shop_iap_pack_small
		{ 
			get
			{
				return LocalizationManager.GetTranslation("shop_iap_pack_small", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Special-offer title is a standalone term.
		/// </summary>
		public static string special_offer_title
		{ 
			get
			{
				return LocalizationManager.GetTranslation("special_offer_title", true, 0, true, false, null, null);
			}
		}

		public static string svd_game_description
		{ 
			get
			{
				return LocalizationManager.GetTranslation("svd_game_description", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Tutorial prompts are one term per action or tap hint. A tutorial step that shows two
		/// lines reads two properties.
		/// </summary>
		public static string tutorial_collect
		{ 
			get
			{
				return LocalizationManager.GetTranslation("tutorial_collect", true, 0, true, false, null, null);
			}
		}

		public static string tutorial_double_jump
		{ 
			get
			{
				return LocalizationManager.GetTranslation("tutorial_double_jump", true, 0, true, false, null, null);
			}
		}

		public static string tutorial_jump
		{ 
			get
			{
				return LocalizationManager.GetTranslation("tutorial_jump", true, 0, true, false, null, null);
			}
		}

		public static string tutorial_slide
		{ 
			get
			{
				return LocalizationManager.GetTranslation("tutorial_slide", true, 0, true, false, null, null);
			}
		}

		public static string tutorial_tap_to_continue
		{ 
			get
			{
				return LocalizationManager.GetTranslation("tutorial_tap_to_continue", true, 0, true, false, null, null);
			}
		}

		public static string tutorial_tap_to_open
		{ 
			get
			{
				return LocalizationManager.GetTranslation("tutorial_tap_to_open", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Nested class whose keys all start with the category "GDPR/". Most keys then contain
		/// "GDPR." with a period, which the property names turn into an underscore. For example,
		/// GDPR_title reads "GDPR/GDPR.title".
		/// </summary>
		public static class GDPR
		{
			public static string GDPR_information
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.information", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_information_bottom
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.information_bottom", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_information_partners
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.information_partners", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_information_partners_new
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.information_partners_new", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_learn_privacy
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.learn_privacy", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_pref_information
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.pref_information", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_pref_scroll_title
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.pref_scroll_title", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_pref_title
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.pref_title", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_settings_button
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.settings_button", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_settings_pref_information
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.settings_pref_information", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// This key contains a hyphen, "pre-information", which becomes an underscore in the
			/// property name. The literal keeps the hyphen, so the term must be named with it.
			/// </summary>
			public static string GDPR_settings_pref_pre_information
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.settings_pref_pre-information", true, 0, true, false, null, null);
				}
			}

			public static string GDPR_title
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/GDPR.title", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The last three GDPR keys have no "GDPR." segment after the category: deselect_all
			/// reads "GDPR/deselect_all", not "GDPR/GDPR.deselect_all".
			/// </summary>
			public static string deselect_all
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/deselect_all", true, 0, true, false, null, null);
				}
			}

			public static string select_all
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/select_all", true, 0, true, false, null, null);
				}
			}

			public static string submit
			{ 
				get
				{
					return LocalizationManager.GetTranslation("GDPR/submit", true, 0, true, false, null, null);
				}
			}
		}

		/// <summary>
		/// Nested class whose keys are whole English sentences after the category "Sheet7/".
		/// Property names are shortened identifier forms of those sentences in which punctuation
		/// and spaces become underscores, so the name cannot be used to rebuild the key. Only the
		/// literal in each getter gives the exact term.
		/// </summary>
		public static class Sheet7
		{
			public static string __Activate_the_special_abilities_of_Talking_Tom_an
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Activate the special abilities of Talking Tom and Friends characters", true, 0, true, false, null, null);
				}
			}

			public static string __Collect_coins__power_ups__and_lots_and_lots_of_C
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Collect coins, power-ups, and lots and lots of CANDY!", true, 0, true, false, null, null);
				}
			}

			public static string __Get_help_from_your_buddies__Unicorn__Dragon__Smi
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Get help from your buddies: Unicorn, Dragon, Smiley Face, and Happy Cloud", true, 0, true, false, null, null);
				}
			}

			public static string __Make_Talking_Tom_fly_and_Talking_Angela_turn_obs
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Make Talking Tom fly and Talking Angela turn obstacles into candy", true, 0, true, false, null, null);
				}
			}

			public static string __Play_as_one_of_your_favorite_characters
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Play as one of your favorite characters", true, 0, true, false, null, null);
				}
			}

			public static string __Run__jump__and_slide_through_levels_full_of_exci
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Run, jump, and slide through levels full of exciting obstacles", true, 0, true, false, null, null);
				}
			}

			public static string __Unlock_new_worlds_and_get_your_candy_back_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Unlock new worlds and get your candy back!", true, 0, true, false, null, null);
				}
			}

			public static string __Upgrade_characters_to_improve_their_abilities
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/* Upgrade characters to improve their abilities", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Keys starting with "- " also produce names starting with two underscores, so the
			/// name alone does not show whether the key began with "*" or "-". The getter literal
			/// must be checked before editing either.
			/// </summary>
			public static string __Alternative_options_to_access_all_functionalitie
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/- Alternative options to access all functionalities of the app without making any in-app purchase using real money (level progress, games, in-game functionalities, ads)", true, 0, true, false, null, null);
				}
			}

			public static string __Items_are_available_for_different_prices_in_virt
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/- Items are available for different prices in virtual currency, depending on the current level reached by the player", true, 0, true, false, null, null);
				}
			}

			public static string __Links_that_direct_users_to_other_apps_and_Outfit
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/- Links that direct users to other apps and Renrebex's websites", true, 0, true, false, null, null);
				}
			}

			public static string __Personalization_of_content_to_entice_users_to_pl
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/- Personalization of content to entice users to play the app again", true, 0, true, false, null, null);
				}
			}

			public static string __Promotion_of_Renrebex_s_products_and_third_party_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/- Promotion of Renrebex's products and third party advertising", true, 0, true, false, null, null);
				}
			}

			public static string __The_option_to_make_in_app_purchases
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/- The option to make in-app purchases", true, 0, true, false, null, null);
				}
			}

			public static string __Watching_videos_of_Renrebex_s_animated_characters
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/- Watching videos of Renrebex's animated characters via You Tube integration", true, 0, true, false, null, null);
				}
			}

			public static string An_amazing_new_endless_runner_adventure_starts_now
			{ 
				get
				{
					// The key literal contains double spaces in several places. The term must
					// contain them too, because a key with single spaces is a different term.
					return LocalizationManager.GetTranslation("Sheet7/An amazing new endless runner adventure starts now. The  robber has stolen your candy, but this son of a gum is dropping it everywhere  - along the street, at the beach, even at the amusement park! Choose your favorite Talking Tom and Friends character and get ready to  run, jump, and slide your way through an epic, candy-filled adventure. Pick up chests to get free coins, diamonds, new characters, and character upgrades. Chase after the robber together with fun buddies who will help you with their awesome special abilities.", true, 0, true, false, null, null);
				}
			}

			public static string Customer_Support__support_renrebex_com
			{ 
				get
				{
					// The ':' and '@' in this key become underscores in the property name. As with
					// every getter here, the literal is matched character for character.
					return LocalizationManager.GetTranslation("Sheet7/Customer Support: support@renrebex.com", true, 0, true, false, null, null);
				}
			}

			public static string FEATURES_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/FEATURES:", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// "Sheet7/Keywords" is a short key; the full comma-separated keyword list further down
			/// is a different key and a different term.
			/// </summary>
			public static string Keywords
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/Keywords", true, 0, true, false, null, null);
				}
			}

			public static string Now__where_s_all_that_lollipopping_candy_
			{ 
				get
				{
					// This key uses typographic apostrophes (’), not plain ones. A literal typed
					// with a straight apostrophe would request a different term.
					return LocalizationManager.GetTranslation("Sheet7/Now, where’s all that lollipopping candy?", true, 0, true, false, null, null);
				}
			}

			public static string Oh__shhh__sugar__Talking_Tom_s_new_candy_store_has
			{ 
				get
				{
					// The key includes a single-character ellipsis (…) and typographic
					// apostrophes. Keeping those exact characters in the literal is required for
					// it to match the stored term.
					return LocalizationManager.GetTranslation("Sheet7/Oh, shhh… sugar! Talking Tom’s new candy store has been robbed! If you want to get the candy back, you’re going to have to run !", true, 0, true, false, null, null);
				}
			}

			public static string Talking_Tom_Candy_Run_is_a_top_new_running_game_pa
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/Talking Tom Candy Run is a top new running game packed with an infinite amount of fun! It’s free to play and best to enjoy when you’re craving some juicy candy.", true, 0, true, false, null, null);
				}
			}

			public static string This_app_contains_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Sheet7/This app contains:", true, 0, true, false, null, null);
				}
			}

			public static string play_best_free_top_new_infinite_chase_running_runn
			{ 
				get
				{
					// The commas in this keyword key become underscores in the property name. The
					// key itself is the whole comma-separated line after "Sheet7/".
					return LocalizationManager.GetTranslation("Sheet7/play,best,free,top,new,infinite,chase,running,runner,race,fun,kids,family,cat,ball,super,games", true, 0, true, false, null, null);
				}
			}
		}

		/// <summary>
		/// Nested class for the "Store description" category; the space in the category name is
		/// part of every key, while the class name uses an underscore. Many keys here share their
		/// sentence text with keys in Sheet7, but the category prefix makes them separate terms.
		/// Editing a translation in one category leaves the other unchanged.
		/// </summary>
		public static class Store_description
		{
			public static string __Activate_the_special_abilities_of_Talking_Tom_an
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Activate the special abilities of Talking Tom and Friends characters", true, 0, true, false, null, null);
				}
			}

			public static string __Collect_coins__power_ups__and_lots_and_lots_of_C
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Collect coins, power-ups, and lots and lots of CANDY!", true, 0, true, false, null, null);
				}
			}

			public static string __Get_help_from_your_buddies__Unicorn__Dragon__Smi
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Get help from your buddies: Unicorn, Dragon, Smiley Face, and Happy Cloud", true, 0, true, false, null, null);
				}
			}

			public static string __Make_Talking_Tom_fly_and_Talking_Angela_turn_obs
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Make Talking Tom fly and Talking Angela turn obstacles into candy", true, 0, true, false, null, null);
				}
			}

			public static string __Play_as_one_of_your_favorite_characters
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Play as one of your favorite characters", true, 0, true, false, null, null);
				}
			}

			public static string __Run__jump__and_slide_through_levels_full_of_exci
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Run, jump, and slide through levels full of exciting obstacles", true, 0, true, false, null, null);
				}
			}

			public static string __Unlock_new_worlds_and_get_your_candy_back_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Unlock new worlds and get your candy back!", true, 0, true, false, null, null);
				}
			}

			public static string __Upgrade_characters_to_improve_their_abilities
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/* Upgrade characters to improve their abilities", true, 0, true, false, null, null);
				}
			}

			public static string __Alternative_options_to_access_all_functionalitie
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/- Alternative options to access all functionalities of the app without making any in-app purchase using real money (level progress, games, in-game functionalities, ads)", true, 0, true, false, null, null);
				}
			}

			public static string __Items_are_available_for_different_prices_in_virt
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/- Items are available for different prices in virtual currency, depending on the current level reached by the player", true, 0, true, false, null, null);
				}
			}

			public static string __Links_that_direct_users_to_other_apps_and_Outfit
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/- Links that direct users to other apps and Renrebex's websites", true, 0, true, false, null, null);
				}
			}

			public static string __Personalization_of_content_to_entice_users_to_pl
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/- Personalization of content to entice users to play the app again", true, 0, true, false, null, null);
				}
			}

			public static string __Promotion_of_Renrebex_s_products_and_third_party_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/- Promotion of Renrebex's products and third party advertising", true, 0, true, false, null, null);
				}
			}

			public static string __The_option_to_make_in_app_purchases
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/- The option to make in-app purchases", true, 0, true, false, null, null);
				}
			}

			public static string __Watching_videos_of_Renrebex_s_animated_characters
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/- Watching videos of Renrebex's animated characters via You Tube integration", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// This sentence key appears only in this category, with no matching Sheet7 property.
			/// </summary>
			public static string A_new_running_adventure_from_Talking_Tom_and_Frien
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/A new running adventure from Talking Tom and Friends. Get your candy back!", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// This key reads "Store description/App name", a term separate from the top-level
			/// application_name and application_name_short keys.
			/// </summary>
			public static string App_name
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/App name", true, 0, true, false, null, null);
				}
			}

			public static string Customer_Support__support_renrebex_com
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/Customer Support: support@renrebex.com", true, 0, true, false, null, null);
				}
			}

			public static string FEATURES_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/FEATURES:", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The " - " in this key becomes three underscores in the property name, one each for
			/// the space, the hyphen and the space.
			/// </summary>
			public static string GPlay___Short_description
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/GPlay - Short description", true, 0, true, false, null, null);
				}
			}

			public static string Keywords
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/Keywords", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// Long-description text comes from the short key "Store description/Long description",
			/// not from the long sentence keys around it.
			/// </summary>
			public static string Long_description
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/Long description", true, 0, true, false, null, null);
				}
			}

			public static string Now__where_s_all_that_lollipopping_candy_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/Now, where’s all that lollipopping candy?", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// This shorter call-to-action key and the sentence key just after it are distinct
			/// terms, although they share words.
			/// </summary>
			public static string Run_to_get_your_candy_back_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/Run to get your candy back!", true, 0, true, false, null, null);
				}
			}

			public static string Talking_Tom_Candy_Run
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/Talking Tom Candy Run", true, 0, true, false, null, null);
				}
			}

			public static string Talking_Tom_Candy_Run_is_a_top_new_running_game_pa
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/Talking Tom Candy Run is a top new running game packed with an infinite amount of fun! It’s free to play and best to enjoy when you’re craving some juicy candy.", true, 0, true, false, null, null);
				}
			}

			public static string This_app_contains_
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/This app contains:", true, 0, true, false, null, null);
				}
			}

			/// <summary>
			/// The property keeps the key's lower-case first letter, so callers must write the name
			/// with that exact capitalization.
			/// </summary>
			public static string iTunes_Subtitle
			{ 
				get
				{
					return LocalizationManager.GetTranslation("Store description/iTunes Subtitle", true, 0, true, false, null, null);
				}
			}

			public static string play_new_best_free_top_fun_kids_infinite_race_chas
			{ 
				get
				{
					// This keyword key differs from the Sheet7 keyword key in both the order and
					// the set of words. The two properties read unrelated terms and cannot stand
					// in for each other.
					return LocalizationManager.GetTranslation("Store description/play,new,best,free,top,fun,kids,infinite,race,chase,runner,running,games,ball,temple,super,mario", true, 0, true, false, null, null);
				}
			}
		}
	}
}
