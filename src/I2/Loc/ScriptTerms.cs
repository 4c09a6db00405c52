/*
 * Defines compile-time string keys for localization terms, so calling code can name a term by
 * identifier instead of typing its key by hand. ScriptTerms is a static class holding only const
 * string fields, with no methods and no shared state. Top-level keys have no prefix. The nested
 * static classes GDPR, Sheet7 and Store_description hold keys whose values start with a category
 * and a slash. Because every field is a const, the C# compiler copies its value into each place
 * that uses it at build time, so an edited value reaches only code compiled afterwards. Nothing
 * here checks that a key matches an entry in the localization data.
 */
using I2.Loc;
using UnityEngine;

namespace I2.Loc
{
	/// <summary>
	/// This file contains the constants for all the terms in the Localization 
	/// </summary>
	public static class ScriptTerms
	{
		/// <summary>
		/// This is the only top-level key whose value differs from its identifier: the value has a
		/// space where the name has an underscore. Code that turns identifier text back into a key
		/// would therefore get this one wrong. Every other top-level entry below uses its
		/// identifier unchanged as its value, so country_code_AD holds "country_code_AD". Renaming
		/// one of those identifiers in source changes only the C# name. Changing the quoted string
		/// changes which term is looked up.
		/// </summary>
		public const string NEW_STRINGS = "NEW STRINGS";
		//Tag:abilities_agent_description
		public const string abilities_agent_description = "abilities_agent_description";
		//Tag:abilities_agent_name
		public const string abilities_agent_name = "abilities_agent_name";
		//Tag:abilities_dragon_blast_description
		public const string abilities_dragon_blast_description = "abilities_dragon_blast_description";
		//Tag:abilities_dragon_blast_name
		public const string abilities_dragon_blast_name = "abilities_dragon_blast_name";
		//Tag:abilities_fairy_description
		public const string abilities_fairy_description = "abilities_fairy_description";
		//Tag:abilities_fairy_name
		public const string abilities_fairy_name = "abilities_fairy_name";
		//Tag:abilities_firefighter_description
		public const string abilities_firefighter_description = "abilities_firefighter_description";
		//Tag:abilities_firefighter_name
		public const string abilities_firefighter_name = "abilities_firefighter_name";
		//Tag:abilities_giant_speedup_description
		public const string abilities_giant_speedup_description = "abilities_giant_speedup_description";
		//Tag:abilities_giant_speedup_name
		public const string abilities_giant_speedup_name = "abilities_giant_speedup_name";
		//Tag:abilities_hamsterball_description
		public const string abilities_hamsterball_description = "abilities_hamsterball_description";
		//Tag:abilities_hamsterball_name
		public const string abilities_hamsterball_name = "abilities_hamsterball_name";
		//Tag:abilities_magnet_description
		public const string abilities_magnet_description = "abilities_magnet_description";
		//Tag:abilities_magnet_name
		public const string abilities_magnet_name = "abilities_magnet_name";
		//Tag:abilities_police_car_description
		public const string abilities_police_car_description = "abilities_police_car_description";
		//Tag:abilities_police_car_name
		public const string abilities_police_car_name = "abilities_police_car_name";
		//Tag:abilities_random_powerup_description
		public const string abilities_random_powerup_description = "abilities_random_powerup_description";
		//Tag:abilities_random_powerup_name
		public const string abilities_random_powerup_name = "abilities_random_powerup_name";
		//Tag:abilities_revive_description
		public const string abilities_revive_description = "abilities_revive_description";
		//Tag:abilities_revive_name
		public const string abilities_revive_name = "abilities_revive_name";
		//Tag:abilities_robot_description
		public const string abilities_robot_description = "abilities_robot_description";
		//Tag:abilities_robot_name
		public const string abilities_robot_name = "abilities_robot_name";
		//Tag:abilities_score_bonus_description
		public const string abilities_score_bonus_description = "abilities_score_bonus_description";
		//Tag:abilities_score_bonus_name
		public const string abilities_score_bonus_name = "abilities_score_bonus_name";
		//Tag:abilities_shield_description
		public const string abilities_shield_description = "abilities_shield_description";
		//Tag:abilities_shield_name
		public const string abilities_shield_name = "abilities_shield_name";
		//Tag:abilities_skate_description
		public const string abilities_skate_description = "abilities_skate_description";
		//Tag:abilities_skate_name
		public const string abilities_skate_name = "abilities_skate_name";
		//Tag:abilities_speedup_description
		public const string abilities_speedup_description = "abilities_speedup_description";
		//Tag:abilities_speedup_name
		public const string abilities_speedup_name = "abilities_speedup_name";
		//Tag:abilities_speedup_spawn_description
		public const string abilities_speedup_spawn_description = "abilities_speedup_spawn_description";
		//Tag:abilities_speedup_spawn_name
		public const string abilities_speedup_spawn_name = "abilities_speedup_spawn_name";
		//Tag:abilities_star_description
		public const string abilities_star_description = "abilities_star_description";
		//Tag:abilities_star_name
		public const string abilities_star_name = "abilities_star_name";
		//Tag:abilities_superman_description
		public const string abilities_superman_description = "abilities_superman_description";
		//Tag:abilities_superman_name
		public const string abilities_superman_name = "abilities_superman_name";
		//Tag:abilities_surfer_description
		public const string abilities_surfer_description = "abilities_surfer_description";
		//Tag:abilities_surfer_name
		public const string abilities_surfer_name = "abilities_surfer_name";
		//Tag:abilities_ufo_description
		public const string abilities_ufo_description = "abilities_ufo_description";
		//Tag:abilities_ufo_name
		public const string abilities_ufo_name = "abilities_ufo_name";
		//Tag:age_gate_selection
		public const string age_gate_selection = "age_gate_selection";
		//Tag:age_gate_title
		public const string age_gate_title = "age_gate_title";
		//Tag:application_name
		public const string application_name = "application_name";
		//Tag:application_name_short
		public const string application_name_short = "application_name_short";
		//Tag:available_from_level
		public const string available_from_level = "available_from_level";
		//Tag:buddy_common
		public const string buddy_common = "buddy_common";
		//Tag:buddy_epic
		public const string buddy_epic = "buddy_epic";
		//Tag:buddy_rare
		public const string buddy_rare = "buddy_rare";
		//Tag:buy_missing_diamonds_description
		public const string buy_missing_diamonds_description = "buy_missing_diamonds_description";
		//Tag:buy_missing_diamonds_title
		public const string buy_missing_diamonds_title = "buy_missing_diamonds_title";
		//Tag:character_0_name
		public const string character_0_name = "character_0_name";
		//Tag:character_0_welcome
		public const string character_0_welcome = "character_0_welcome";
		//Tag:character_1_name
		public const string character_1_name = "character_1_name";
		//Tag:character_1_welcome
		public const string character_1_welcome = "character_1_welcome";
		//Tag:character_2_name
		public const string character_2_name = "character_2_name";
		//Tag:character_2_welcome
		public const string character_2_welcome = "character_2_welcome";
		//Tag:character_3_name
		public const string character_3_name = "character_3_name";
		//Tag:character_3_welcome
		public const string character_3_welcome = "character_3_welcome";
		//Tag:character_4_name
		public const string character_4_name = "character_4_name";
		//Tag:character_4_welcome
		public const string character_4_welcome = "character_4_welcome";
		//Tag:character_5_name
		public const string character_5_name = "character_5_name";
		//Tag:character_5_welcome
		public const string character_5_welcome = "character_5_welcome";
		//Tag:character_6_name
		public const string character_6_name = "character_6_name";
		//Tag:character_6_welcome
		public const string character_6_welcome = "character_6_welcome";
		//Tag:character_7_name
		public const string character_7_name = "character_7_name";
		//Tag:character_7_welcome
		public const string character_7_welcome = "character_7_welcome";
		//Tag:character_8_name
		public const string character_8_name = "character_8_name";
		//Tag:character_8_welcome
		public const string character_8_welcome = "character_8_welcome";
		//Tag:character_9_name
		public const string character_9_name = "character_9_name";
		//Tag:character_9_welcome
		public const string character_9_welcome = "character_9_welcome";
		//Tag:character_common
		public const string character_common = "character_common";
		//Tag:character_epic
		public const string character_epic = "character_epic";
		//Tag:character_rare
		public const string character_rare = "character_rare";
		//Tag:chest_basic_content
		public const string chest_basic_content = "chest_basic_content";
		//Tag:chest_epic_content
		public const string chest_epic_content = "chest_epic_content";
		//Tag:chest_free_content
		public const string chest_free_content = "chest_free_content";
		//Tag:chest_legendary_content
		public const string chest_legendary_content = "chest_legendary_content";
		//Tag:chest_opening_result
		public const string chest_opening_result = "chest_opening_result";
		//Tag:chest_opening_upgrade
		public const string chest_opening_upgrade = "chest_opening_upgrade";
		//Tag:chest_purchase_limit_description
		public const string chest_purchase_limit_description = "chest_purchase_limit_description";
		//Tag:chest_purchase_limit_title
		public const string chest_purchase_limit_title = "chest_purchase_limit_title";
		//Tag:chest_rare_content
		public const string chest_rare_content = "chest_rare_content";
		//Tag:chests_basic_name
		public const string chests_basic_name = "chests_basic_name";
		//Tag:chests_chest_name
		public const string chests_chest_name = "chests_chest_name";
		//Tag:chests_epic_name
		public const string chests_epic_name = "chests_epic_name";
		//Tag:chests_free_name
		public const string chests_free_name = "chests_free_name";
		//Tag:chests_legendary_name
		public const string chests_legendary_name = "chests_legendary_name";
		//Tag:chests_new_character
		public const string chests_new_character = "chests_new_character";
		//Tag:chests_new_companion
		public const string chests_new_companion = "chests_new_companion";
		//Tag:chests_rare_name
		public const string chests_rare_name = "chests_rare_name";
		//Tag:china_splash_description
		public const string china_splash_description = "china_splash_description";
		//Tag:china_splash_title
		public const string china_splash_title = "china_splash_title";
		//Tag:companion_1_name
		public const string companion_1_name = "companion_1_name";
		//Tag:companion_2_name
		public const string companion_2_name = "companion_2_name";
		//Tag:companion_3_name
		public const string companion_3_name = "companion_3_name";
		//Tag:companion_4_name
		public const string companion_4_name = "companion_4_name";
		//Tag:companion_5_name
		public const string companion_5_name = "companion_5_name";
		//Tag:companion_6_name
		public const string companion_6_name = "companion_6_name";
		//Tag:companion_7_name
		public const string companion_7_name = "companion_7_name";
		//Tag:companion_8_name
		public const string companion_8_name = "companion_8_name";
		//Tag:confirmation_are_sure
		public const string confirmation_are_sure = "confirmation_are_sure";
		//Tag:continue_button
		public const string continue_button = "continue_button";
		//Tag:copyright_others
		public const string copyright_others = "copyright_others";
		//Tag:copyright_outfit_name
		public const string copyright_outfit_name = "copyright_outfit_name";
		//Tag:copyright_term
		public const string copyright_term = "copyright_term";
		//Tag:country
		public const string country = "country";
		//Tag:country_code
		public const string country_code = "country_code";
		//Tag:country_code_AD
		public const string country_code_AD = "country_code_AD";
		//Tag:country_code_AE
		public const string country_code_AE = "country_code_AE";
		//Tag:country_code_AF
		public const string country_code_AF = "country_code_AF";
		//Tag:country_code_AG
		public const string country_code_AG = "country_code_AG";
		//Tag:country_code_AL
		public const string country_code_AL = "country_code_AL";
		//Tag:country_code_AM
		public const string country_code_AM = "country_code_AM";
		//Tag:country_code_AO
		public const string country_code_AO = "country_code_AO";
		//Tag:country_code_AR
		public const string country_code_AR = "country_code_AR";
		//Tag:country_code_AT
		public const string country_code_AT = "country_code_AT";
		//Tag:country_code_AU
		public const string country_code_AU = "country_code_AU";
		//Tag:country_code_AZ
		public const string country_code_AZ = "country_code_AZ";
		//Tag:country_code_BA
		public const string country_code_BA = "country_code_BA";
		//Tag:country_code_BB
		public const string country_code_BB = "country_code_BB";
		//Tag:country_code_BD
		public const string country_code_BD = "country_code_BD";
		//Tag:country_code_BE
		public const string country_code_BE = "country_code_BE";
		//Tag:country_code_BF
		public const string country_code_BF = "country_code_BF";
		//Tag:country_code_BG
		public const string country_code_BG = "country_code_BG";
		//Tag:country_code_BH
		public const string country_code_BH = "country_code_BH";
		//Tag:country_code_BI
		public const string country_code_BI = "country_code_BI";
		//Tag:country_code_BJ
		public const string country_code_BJ = "country_code_BJ";
		//Tag:country_code_BN
		public const string country_code_BN = "country_code_BN";
		//Tag:country_code_BO
		public const string country_code_BO = "country_code_BO";
		//Tag:country_code_BR
		public const string country_code_BR = "country_code_BR";
		//Tag:country_code_BS
		public const string country_code_BS = "country_code_BS";
		//Tag:country_code_BT
		public const string country_code_BT = "country_code_BT";
		//Tag:country_code_BW
		public const string country_code_BW = "country_code_BW";
		//Tag:country_code_BY
		public const string country_code_BY = "country_code_BY";
		//Tag:country_code_BZ
		public const string country_code_BZ = "country_code_BZ";
		//Tag:country_code_CA
		public const string country_code_CA = "country_code_CA";
		//Tag:country_code_CD
		public const string country_code_CD = "country_code_CD";
		//Tag:country_code_CF
		public const string country_code_CF = "country_code_CF";
		//Tag:country_code_CG
		public const string country_code_CG = "country_code_CG";
		//Tag:country_code_CH
		public const string country_code_CH = "country_code_CH";
		//Tag:country_code_CI
		public const string country_code_CI = "country_code_CI";
		//Tag:country_code_CL
		public const string country_code_CL = "country_code_CL";
		//Tag:country_code_CM
		public const string country_code_CM = "country_code_CM";
		//Tag:country_code_CN
		public const string country_code_CN = "country_code_CN";
		//Tag:country_code_CO
		public const string country_code_CO = "country_code_CO";
		//Tag:country_code_CR
		public const string country_code_CR = "country_code_CR";
		//Tag:country_code_CU
		public const string country_code_CU = "country_code_CU";
		//Tag:country_code_CV
		public const string country_code_CV = "country_code_CV";
		//Tag:country_code_CY
		public const string country_code_CY = "country_code_CY";
		//Tag:country_code_CZ
		public const string country_code_CZ = "country_code_CZ";
		//Tag:country_code_DE
		public const string country_code_DE = "country_code_DE";
		//Tag:country_code_DJ
		public const string country_code_DJ = "country_code_DJ";
		//Tag:country_code_DK
		public const string country_code_DK = "country_code_DK";
		//Tag:country_code_DM
		public const string country_code_DM = "country_code_DM";
		//Tag:country_code_DO
		public const string country_code_DO = "country_code_DO";
		//Tag:country_code_DZ
		public const string country_code_DZ = "country_code_DZ";
		//Tag:country_code_EC
		public const string country_code_EC = "country_code_EC";
		//Tag:country_code_EE
		public const string country_code_EE = "country_code_EE";
		//Tag:country_code_EG
		public const string country_code_EG = "country_code_EG";
		//Tag:country_code_ER
		public const string country_code_ER = "country_code_ER";
		//Tag:country_code_ES
		public const string country_code_ES = "country_code_ES";
		//Tag:country_code_ET
		public const string country_code_ET = "country_code_ET";
		//Tag:country_code_FI
		public const string country_code_FI = "country_code_FI";
		//Tag:country_code_FJ
		public const string country_code_FJ = "country_code_FJ";
		//Tag:country_code_FM
		public const string country_code_FM = "country_code_FM";
		//Tag:country_code_FR
		public const string country_code_FR = "country_code_FR";
		//Tag:country_code_GA
		public const string country_code_GA = "country_code_GA";
		//Tag:country_code_GB
		public const string country_code_GB = "country_code_GB";
		//Tag:country_code_GD
		public const string country_code_GD = "country_code_GD";
		//Tag:country_code_GE
		public const string country_code_GE = "country_code_GE";
		//Tag:country_code_GH
		public const string country_code_GH = "country_code_GH";
		//Tag:country_code_GM
		public const string country_code_GM = "country_code_GM";
		//Tag:country_code_GN
		public const string country_code_GN = "country_code_GN";
		//Tag:country_code_GQ
		public const string country_code_GQ = "country_code_GQ";
		//Tag:country_code_GR
		public const string country_code_GR = "country_code_GR";
		//Tag:country_code_GT
		public const string country_code_GT = "country_code_GT";
		//Tag:country_code_GW
		public const string country_code_GW = "country_code_GW";
		//Tag:country_code_GY
		public const string country_code_GY = "country_code_GY";
		//Tag:country_code_HN
		public const string country_code_HN = "country_code_HN";
		//Tag:country_code_HR
		public const string country_code_HR = "country_code_HR";
		//Tag:country_code_HT
		public const string country_code_HT = "country_code_HT";
		//Tag:country_code_HU
		public const string country_code_HU = "country_code_HU";
		//Tag:country_code_ID
		public const string country_code_ID = "country_code_ID";
		//Tag:country_code_IE
		public const string country_code_IE = "country_code_IE";
		//Tag:country_code_IL
		public const string country_code_IL = "country_code_IL";
		//Tag:country_code_IN
		public const string country_code_IN = "country_code_IN";
		//Tag:country_code_IQ
		public const string country_code_IQ = "country_code_IQ";
		//Tag:country_code_IR
		public const string country_code_IR = "country_code_IR";
		//Tag:country_code_IS
		public const string country_code_IS = "country_code_IS";
		//Tag:country_code_IT
		public const string country_code_IT = "country_code_IT";
		//Tag:country_code_JM
		public const string country_code_JM = "country_code_JM";
		//Tag:country_code_JO
		public const string country_code_JO = "country_code_JO";
		//Tag:country_code_JP
		public const string country_code_JP = "country_code_JP";
		//Tag:country_code_KE
		public const string country_code_KE = "country_code_KE";
		//Tag:country_code_KG
		public const string country_code_KG = "country_code_KG";
		//Tag:country_code_KH
		public const string country_code_KH = "country_code_KH";
		//Tag:country_code_KI
		public const string country_code_KI = "country_code_KI";
		//Tag:country_code_KM
		public const string country_code_KM = "country_code_KM";
		//Tag:country_code_KN
		public const string country_code_KN = "country_code_KN";
		//Tag:country_code_KP
		public const string country_code_KP = "country_code_KP";
		//Tag:country_code_KR
		public const string country_code_KR = "country_code_KR";
		//Tag:country_code_KW
		public const string country_code_KW = "country_code_KW";
		//Tag:country_code_KZ
		public const string country_code_KZ = "country_code_KZ";
		//Tag:country_code_LA
		public const string country_code_LA = "country_code_LA";
		//Tag:country_code_LB
		public const string country_code_LB = "country_code_LB";
		//Tag:country_code_LC
		public const string country_code_LC = "country_code_LC";
		//Tag:country_code_LI
		public const string country_code_LI = "country_code_LI";
		//Tag:country_code_LK
		public const string country_code_LK = "country_code_LK";
		//Tag:country_code_LR
		public const string country_code_LR = "country_code_LR";
		//Tag:country_code_LS
		public const string country_code_LS = "country_code_LS";
		//Tag:country_code_LT
		public const string country_code_LT = "country_code_LT";
		//Tag:country_code_LU
		public const string country_code_LU = "country_code_LU";
		//Tag:country_code_LV
		public const string country_code_LV = "country_code_LV";
		//Tag:country_code_LY
		public const string country_code_LY = "country_code_LY";
		//Tag:country_code_MA
		public const string country_code_MA = "country_code_MA";
		//Tag:country_code_MC
		public const string country_code_MC = "country_code_MC";
		//Tag:country_code_MD
		public const string country_code_MD = "country_code_MD";
		//Tag:country_code_ME
		public const string country_code_ME = "country_code_ME";
		//Tag:country_code_MG
		public const string country_code_MG = "country_code_MG";
		//Tag:country_code_MH
		public const string country_code_MH = "country_code_MH";
		//Tag:country_code_MK
		public const string country_code_MK = "country_code_MK";
		//Tag:country_code_ML
		public const string country_code_ML = "country_code_ML";
		//Tag:country_code_MM
		public const string country_code_MM = "country_code_MM";
		//Tag:country_code_MN
		public const string country_code_MN = "country_code_MN";
		//Tag:country_code_MR
		public const string country_code_MR = "country_code_MR";
		//Tag:country_code_MT
		public const string country_code_MT = "country_code_MT";
		//Tag:country_code_MU
		public const string country_code_MU = "country_code_MU";
		//Tag:country_code_MV
		public const string country_code_MV = "country_code_MV";
		//Tag:country_code_MW
		public const string country_code_MW = "country_code_MW";
		//Tag:country_code_MX
		public const string country_code_MX = "country_code_MX";
		//Tag:country_code_MY
		public const string country_code_MY = "country_code_MY";
		//Tag:country_code_MZ
		public const string country_code_MZ = "country_code_MZ";
		//Tag:country_code_NA
		public const string country_code_NA = "country_code_NA";
		//Tag:country_code_NE
		public const string country_code_NE = "country_code_NE";
		//Tag:country_code_NG
		public const string country_code_NG = "country_code_NG";
		//Tag:country_code_NI
		public const string country_code_NI = "country_code_NI";
		//Tag:country_code_NL
		public const string country_code_NL = "country_code_NL";
		//Tag:country_code_NO
		public const string country_code_NO = "country_code_NO";
		//Tag:country_code_NP
		public const string country_code_NP = "country_code_NP";
		//Tag:country_code_NR
		public const string country_code_NR = "country_code_NR";
		//Tag:country_code_NZ
		public const string country_code_NZ = "country_code_NZ";
		//Tag:country_code_OM
		public const string country_code_OM = "country_code_OM";
		//Tag:country_code_PA
		public const string country_code_PA = "country_code_PA";
		//Tag:country_code_PE
		public const string country_code_PE = "country_code_PE";
		//Tag:country_code_PG
		public const string country_code_PG = "country_code_PG";
		//Tag:country_code_PH
		public const string country_code_PH = "country_code_PH";
		//Tag:country_code_PK
		public const string country_code_PK = "country_code_PK";
		//Tag:country_code_PL
		public const string country_code_PL = "country_code_PL";
		//Tag:country_code_PS
		public const string country_code_PS = "country_code_PS";
		//Tag:country_code_PT
		public const string country_code_PT = "country_code_PT";
		//Tag:country_code_PW
		public const string country_code_PW = "country_code_PW";
		//Tag:country_code_PY
		public const string country_code_PY = "country_code_PY";
		//Tag:country_code_QA
		public const string country_code_QA = "country_code_QA";
		//Tag:country_code_RO
		public const string country_code_RO = "country_code_RO";
		//Tag:country_code_RS
		public const string country_code_RS = "country_code_RS";
		//Tag:country_code_RU
		public const string country_code_RU = "country_code_RU";
		//Tag:country_code_RW
		public const string country_code_RW = "country_code_RW";
		//Tag:country_code_SA
		public const string country_code_SA = "country_code_SA";
		//Tag:country_code_SB
		public const string country_code_SB = "country_code_SB";
		//Tag:country_code_SC
		public const string country_code_SC = "country_code_SC";
		//Tag:country_code_SD
		public const string country_code_SD = "country_code_SD";
		//Tag:country_code_SE
		public const string country_code_SE = "country_code_SE";
		//Tag:country_code_SG
		public const string country_code_SG = "country_code_SG";
		//Tag:country_code_SI
		public const string country_code_SI = "country_code_SI";
		//Tag:country_code_SK
		public const string country_code_SK = "country_code_SK";
		//Tag:country_code_SL
		public const string country_code_SL = "country_code_SL";
		//Tag:country_code_SM
		public const string country_code_SM = "country_code_SM";
		//Tag:country_code_SN
		public const string country_code_SN = "country_code_SN";
		//Tag:country_code_SO
		public const string country_code_SO = "country_code_SO";
		//Tag:country_code_SR
		public const string country_code_SR = "country_code_SR";
		//Tag:country_code_SS
		public const string country_code_SS = "country_code_SS";
		//Tag:country_code_ST
		public const string country_code_ST = "country_code_ST";
		//Tag:country_code_SV
		public const string country_code_SV = "country_code_SV";
		//Tag:country_code_SY
		public const string country_code_SY = "country_code_SY";
		//Tag:country_code_SZ
		public const string country_code_SZ = "country_code_SZ";
		//Tag:country_code_TD
		public const string country_code_TD = "country_code_TD";
		//Tag:country_code_TG
		public const string country_code_TG = "country_code_TG";
		//Tag:country_code_TH
		public const string country_code_TH = "country_code_TH";
		//Tag:country_code_TJ
		public const string country_code_TJ = "country_code_TJ";
		//Tag:country_code_TL
		public const string country_code_TL = "country_code_TL";
		//Tag:country_code_TM
		public const string country_code_TM = "country_code_TM";
		//Tag:country_code_TN
		public const string country_code_TN = "country_code_TN";
		//Tag:country_code_TO
		public const string country_code_TO = "country_code_TO";
		//Tag:country_code_TR
		public const string country_code_TR = "country_code_TR";
		//Tag:country_code_TT
		public const string country_code_TT = "country_code_TT";
		//Tag:country_code_TV
		public const string country_code_TV = "country_code_TV";
		//Tag:country_code_TZ
		public const string country_code_TZ = "country_code_TZ";
		//Tag:country_code_UA
		public const string country_code_UA = "country_code_UA";
		//Tag:country_code_UG
		public const string country_code_UG = "country_code_UG";
		//Tag:country_code_US
		public const string country_code_US = "country_code_US";
		//Tag:country_code_UY
		public const string country_code_UY = "country_code_UY";
		//Tag:country_code_UZ
		public const string country_code_UZ = "country_code_UZ";
		//Tag:country_code_VA
		public const string country_code_VA = "country_code_VA";
		//Tag:country_code_VC
		public const string country_code_VC = "country_code_VC";
		//Tag:country_code_VE
		public const string country_code_VE = "country_code_VE";
		//Tag:country_code_VN
		public const string country_code_VN = "country_code_VN";
		//Tag:country_code_VU
		public const string country_code_VU = "country_code_VU";
		//Tag:country_code_WS
		public const string country_code_WS = "country_code_WS";
		//Tag:country_code_YE
		public const string country_code_YE = "country_code_YE";
		//Tag:country_code_ZA
		public const string country_code_ZA = "country_code_ZA";
		//Tag:country_code_ZM
		public const string country_code_ZM = "country_code_ZM";
		//Tag:country_code_ZW
		public const string country_code_ZW = "country_code_ZW";
		//Tag:crnt_game_description
		public const string crnt_game_description = "crnt_game_description";
		//Tag:daily_mission_claim_button
		public const string daily_mission_claim_button = "daily_mission_claim_button";
		//Tag:daily_mission_collect_booster_giant
		public const string daily_mission_collect_booster_giant = "daily_mission_collect_booster_giant";
		//Tag:daily_mission_collect_booster_magnet
		public const string daily_mission_collect_booster_magnet = "daily_mission_collect_booster_magnet";
		//Tag:daily_mission_collect_booster_score_multiplier
		public const string daily_mission_collect_booster_score_multiplier = "daily_mission_collect_booster_score_multiplier";
		//Tag:daily_mission_collect_booster_speedup
		public const string daily_mission_collect_booster_speedup = "daily_mission_collect_booster_speedup";
		//Tag:daily_mission_collect_booster_upgrade_score
		public const string daily_mission_collect_booster_upgrade_score = "daily_mission_collect_booster_upgrade_score";
		//Tag:daily_mission_collect_coins
		public const string daily_mission_collect_coins = "daily_mission_collect_coins";
		//Tag:daily_mission_collect_coins_big
		public const string daily_mission_collect_coins_big = "daily_mission_collect_coins_big";
		//Tag:daily_mission_collect_score
		public const string daily_mission_collect_score = "daily_mission_collect_score";
		//Tag:daily_mission_collect_score_cake
		public const string daily_mission_collect_score_cake = "daily_mission_collect_score_cake";
		//Tag:daily_mission_collect_score_cake_big
		public const string daily_mission_collect_score_cake_big = "daily_mission_collect_score_cake_big";
		//Tag:daily_mission_collect_score_cake_medium
		public const string daily_mission_collect_score_cake_medium = "daily_mission_collect_score_cake_medium";
		//Tag:daily_mission_collect_score_candy
		public const string daily_mission_collect_score_candy = "daily_mission_collect_score_candy";
		//Tag:daily_mission_collect_score_candy_big
		public const string daily_mission_collect_score_candy_big = "daily_mission_collect_score_candy_big";
		//Tag:daily_mission_collect_score_candy_medium
		public const string daily_mission_collect_score_candy_medium = "daily_mission_collect_score_candy_medium";
		//Tag:daily_mission_collect_score_fruit
		public const string daily_mission_collect_score_fruit = "daily_mission_collect_score_fruit";
		//Tag:daily_mission_collect_score_fruit_big
		public const string daily_mission_collect_score_fruit_big = "daily_mission_collect_score_fruit_big";
		//Tag:daily_mission_collect_score_fruit_medium
		public const string daily_mission_collect_score_fruit_medium = "daily_mission_collect_score_fruit_medium";
		//Tag:daily_mission_collect_score_ice_cream
		public const string daily_mission_collect_score_ice_cream = "daily_mission_collect_score_ice_cream";
		//Tag:daily_mission_collect_score_ice_cream_big
		public const string daily_mission_collect_score_ice_cream_big = "daily_mission_collect_score_ice_cream_big";
		//Tag:daily_mission_collect_score_ice_cream_medium
		public const string daily_mission_collect_score_ice_cream_medium = "daily_mission_collect_score_ice_cream_medium";
		//Tag:daily_mission_collect_score_jelly
		public const string daily_mission_collect_score_jelly = "daily_mission_collect_score_jelly";
		//Tag:daily_mission_collect_score_jelly_big
		public const string daily_mission_collect_score_jelly_big = "daily_mission_collect_score_jelly_big";
		//Tag:daily_mission_collect_score_jelly_medium
		public const string daily_mission_collect_score_jelly_medium = "daily_mission_collect_score_jelly_medium";
		//Tag:daily_mission_collect_score_tasty
		public const string daily_mission_collect_score_tasty = "daily_mission_collect_score_tasty";
		//Tag:daily_mission_collect_score_tasty_big
		public const string daily_mission_collect_score_tasty_big = "daily_mission_collect_score_tasty_big";
		//Tag:daily_mission_collect_score_tasty_medium
		public const string daily_mission_collect_score_tasty_medium = "daily_mission_collect_score_tasty_medium";
		//Tag:daily_mission_completed
		public const string daily_mission_completed = "daily_mission_completed";
		//Tag:daily_mission_daily_reward
		public const string daily_mission_daily_reward = "daily_mission_daily_reward";
		//Tag:daily_mission_daily_reward_wait
		public const string daily_mission_daily_reward_wait = "daily_mission_daily_reward_wait";
		//Tag:daily_mission_destroy_obstacles
		public const string daily_mission_destroy_obstacles = "daily_mission_destroy_obstacles";
		//Tag:daily_mission_exchange_desc
		public const string daily_mission_exchange_desc = "daily_mission_exchange_desc";
		//Tag:daily_mission_exchange_title
		public const string daily_mission_exchange_title = "daily_mission_exchange_title";
		//Tag:daily_mission_free
		public const string daily_mission_free = "daily_mission_free";
		//Tag:daily_mission_free_video
		public const string daily_mission_free_video = "daily_mission_free_video";
		//Tag:daily_mission_go_to_button
		public const string daily_mission_go_to_button = "daily_mission_go_to_button";
		//Tag:daily_mission_open_chests
		public const string daily_mission_open_chests = "daily_mission_open_chests";
		//Tag:daily_mission_play_run
		public const string daily_mission_play_run = "daily_mission_play_run";
		//Tag:daily_mission_refreshed
		public const string daily_mission_refreshed = "daily_mission_refreshed";
		//Tag:daily_mission_reward_collected
		public const string daily_mission_reward_collected = "daily_mission_reward_collected";
		//Tag:daily_mission_title
		public const string daily_mission_title = "daily_mission_title";
		//Tag:daily_mission_upgrade_character
		public const string daily_mission_upgrade_character = "daily_mission_upgrade_character";
		//Tag:daily_mission_upgrade_companion
		public const string daily_mission_upgrade_companion = "daily_mission_upgrade_companion";
		//Tag:disable_Ad_tracking
		public const string disable_Ad_tracking = "disable_Ad_tracking";
		//Tag:explenation_get_parts
		public const string explenation_get_parts = "explenation_get_parts";
		//Tag:explenation_go_to_shop
		public const string explenation_go_to_shop = "explenation_go_to_shop";
		//Tag:explenation_not_enough_coins_description
		public const string explenation_not_enough_coins_description = "explenation_not_enough_coins_description";
		//Tag:explenation_not_enough_coins_title
		public const string explenation_not_enough_coins_title = "explenation_not_enough_coins_title";
		//Tag:explenation_not_enough_gems_description
		public const string explenation_not_enough_gems_description = "explenation_not_enough_gems_description";
		//Tag:explenation_not_enough_gems_title
		public const string explenation_not_enough_gems_title = "explenation_not_enough_gems_title";
		//Tag:general_level
		public const string general_level = "general_level";
		//Tag:general_no
		public const string general_no = "general_no";
		//Tag:general_skip
		public const string general_skip = "general_skip";
		//Tag:general_yes
		public const string general_yes = "general_yes";
		//Tag:give_up_confirmation_endless_desc
		public const string give_up_confirmation_endless_desc = "give_up_confirmation_endless_desc";
		//Tag:give_up_confirmation_title
		public const string give_up_confirmation_title = "give_up_confirmation_title";
		//Tag:highscore
		public const string highscore = "highscore";
		//Tag:iap_not_available_desc
		public const string iap_not_available_desc = "iap_not_available_desc";
		//Tag:iap_not_available_title
		public const string iap_not_available_title = "iap_not_available_title";
		//Tag:iap_paiduser_info
		public const string iap_paiduser_info = "iap_paiduser_info";
		//Tag:iap_transaction_cancelled_desc
		public const string iap_transaction_cancelled_desc = "iap_transaction_cancelled_desc";
		//Tag:iap_transaction_cancelled_title
		public const string iap_transaction_cancelled_title = "iap_transaction_cancelled_title";
		//Tag:iap_transaction_failed_desc
		public const string iap_transaction_failed_desc = "iap_transaction_failed_desc";
		//Tag:iap_transaction_failed_title
		public const string iap_transaction_failed_title = "iap_transaction_failed_title";
		//Tag:lands_preview_description
		public const string lands_preview_description = "lands_preview_description";
		//Tag:lands_preview_unlock
		public const string lands_preview_unlock = "lands_preview_unlock";
		//Tag:level_10_name
		public const string level_10_name = "level_10_name";
		//Tag:level_11_name
		public const string level_11_name = "level_11_name";
		//Tag:level_12_name
		public const string level_12_name = "level_12_name";
		//Tag:level_13_name
		public const string level_13_name = "level_13_name";
		//Tag:level_14_name
		public const string level_14_name = "level_14_name";
		//Tag:level_15_name
		public const string level_15_name = "level_15_name";
		//Tag:level_16_name
		public const string level_16_name = "level_16_name";
		//Tag:level_17_name
		public const string level_17_name = "level_17_name";
		//Tag:level_18_name
		public const string level_18_name = "level_18_name";
		//Tag:level_19_name
		public const string level_19_name = "level_19_name";
		//Tag:level_1_name
		public const string level_1_name = "level_1_name";
		//Tag:level_20_name
		public const string level_20_name = "level_20_name";
		//Tag:level_2_name
		public const string level_2_name = "level_2_name";
		//Tag:level_3_name
		public const string level_3_name = "level_3_name";
		//Tag:level_4_name
		public const string level_4_name = "level_4_name";
		//Tag:level_5_name
		public const string level_5_name = "level_5_name";
		//Tag:level_6_name
		public const string level_6_name = "level_6_name";
		//Tag:level_7_name
		public const string level_7_name = "level_7_name";
		//Tag:level_8_name
		public const string level_8_name = "level_8_name";
		//Tag:level_9_name
		public const string level_9_name = "level_9_name";
		//Tag:level_collection_screen_title
		public const string level_collection_screen_title = "level_collection_screen_title";
		//Tag:level_header
		public const string level_header = "level_header";
		//Tag:level_unlocked
		public const string level_unlocked = "level_unlocked";
		//Tag:local_notification_backtogame_message1
		public const string local_notification_backtogame_message1 = "local_notification_backtogame_message1";
		//Tag:local_notification_backtogame_message2
		public const string local_notification_backtogame_message2 = "local_notification_backtogame_message2";
		//Tag:local_notification_backtogame_message3
		public const string local_notification_backtogame_message3 = "local_notification_backtogame_message3";
		//Tag:local_notification_backtogame_message4
		public const string local_notification_backtogame_message4 = "local_notification_backtogame_message4";
		//Tag:local_notification_backtogame_title1
		public const string local_notification_backtogame_title1 = "local_notification_backtogame_title1";
		//Tag:local_notification_backtogame_title2
		public const string local_notification_backtogame_title2 = "local_notification_backtogame_title2";
		//Tag:local_notification_backtogame_title3
		public const string local_notification_backtogame_title3 = "local_notification_backtogame_title3";
		//Tag:local_notification_backtogame_title4
		public const string local_notification_backtogame_title4 = "local_notification_backtogame_title4";
		//Tag:local_notification_dailymission_message
		public const string local_notification_dailymission_message = "local_notification_dailymission_message";
		//Tag:local_notification_dailymission_title
		public const string local_notification_dailymission_title = "local_notification_dailymission_title";
		//Tag:local_notification_free_chest_message
		public const string local_notification_free_chest_message = "local_notification_free_chest_message";
		//Tag:local_notification_free_chest_title
		public const string local_notification_free_chest_title = "local_notification_free_chest_title";
		//Tag:mission_collect_coins
		public const string mission_collect_coins = "mission_collect_coins";
		//Tag:mission_collect_coins_big
		public const string mission_collect_coins_big = "mission_collect_coins_big";
		//Tag:mission_collect_score_cake
		public const string mission_collect_score_cake = "mission_collect_score_cake";
		//Tag:mission_collect_score_cake_big
		public const string mission_collect_score_cake_big = "mission_collect_score_cake_big";
		//Tag:mission_collect_score_cake_medium
		public const string mission_collect_score_cake_medium = "mission_collect_score_cake_medium";
		//Tag:mission_collect_score_candy
		public const string mission_collect_score_candy = "mission_collect_score_candy";
		//Tag:mission_collect_score_candy_big
		public const string mission_collect_score_candy_big = "mission_collect_score_candy_big";
		//Tag:mission_collect_score_candy_medium
		public const string mission_collect_score_candy_medium = "mission_collect_score_candy_medium";
		//Tag:mission_collect_score_fruit
		public const string mission_collect_score_fruit = "mission_collect_score_fruit";
		//Tag:mission_collect_score_fruit_big
		public const string mission_collect_score_fruit_big = "mission_collect_score_fruit_big";
		//Tag:mission_collect_score_fruit_medium
		public const string mission_collect_score_fruit_medium = "mission_collect_score_fruit_medium";
		//Tag:mission_collect_score_icecream
		public const string mission_collect_score_icecream = "mission_collect_score_icecream";
		//Tag:mission_collect_score_icecream_big
		public const string mission_collect_score_icecream_big = "mission_collect_score_icecream_big";
		//Tag:mission_collect_score_icecream_medium
		public const string mission_collect_score_icecream_medium = "mission_collect_score_icecream_medium";
		//Tag:mission_collect_score_jelly
		public const string mission_collect_score_jelly = "mission_collect_score_jelly";
		//Tag:mission_collect_score_jelly_big
		public const string mission_collect_score_jelly_big = "mission_collect_score_jelly_big";
		//Tag:mission_collect_score_jelly_medium
		public const string mission_collect_score_jelly_medium = "mission_collect_score_jelly_medium";
		//Tag:mission_collect_score_tasty
		public const string mission_collect_score_tasty = "mission_collect_score_tasty";
		//Tag:mission_collect_score_tasty_big
		public const string mission_collect_score_tasty_big = "mission_collect_score_tasty_big";
		//Tag:mission_collect_score_tasty_medium
		public const string mission_collect_score_tasty_medium = "mission_collect_score_tasty_medium";
		//Tag:mission_collect_title
		public const string mission_collect_title = "mission_collect_title";
		//Tag:mission_details_reward
		public const string mission_details_reward = "mission_details_reward";
		//Tag:no_internet_desc
		public const string no_internet_desc = "no_internet_desc";
		//Tag:no_internet_title
		public const string no_internet_title = "no_internet_title";
		//Tag:pause_continue
		public const string pause_continue = "pause_continue";
		//Tag:pause_exit
		public const string pause_exit = "pause_exit";
		//Tag:privacy_country
		public const string privacy_country = "privacy_country";
		//Tag:privacy_e_privacy
		public const string privacy_e_privacy = "privacy_e_privacy";
		//Tag:privacy_e_privacy_content
		public const string privacy_e_privacy_content = "privacy_e_privacy_content";
		//Tag:privacy_eula
		public const string privacy_eula = "privacy_eula";
		//Tag:privacy_policy
		public const string privacy_policy = "privacy_policy";
		//Tag:privacy_title
		public const string privacy_title = "privacy_title";
		//Tag:push_notification
		public const string push_notification = "push_notification";
		//Tag:quit_confirmation_description
		public const string quit_confirmation_description = "quit_confirmation_description";
		//Tag:quit_confirmation_title
		public const string quit_confirmation_title = "quit_confirmation_title";
		//Tag:rate_me_dont_like
		public const string rate_me_dont_like = "rate_me_dont_like";
		//Tag:rate_me_later
		public const string rate_me_later = "rate_me_later";
		//Tag:rate_me_now
		public const string rate_me_now = "rate_me_now";
		//Tag:rate_me_title
		public const string rate_me_title = "rate_me_title";
		//Tag:restore_button
		public const string restore_button = "restore_button";
		//Tag:restore_confirm_description
		public const string restore_confirm_description = "restore_confirm_description";
		//Tag:restore_confirm_question
		public const string restore_confirm_question = "restore_confirm_question";
		//Tag:restore_confirm_title
		public const string restore_confirm_title = "restore_confirm_title";
		//Tag:result_next
		public const string result_next = "result_next";
		//Tag:resurect_save_me
		public const string resurect_save_me = "resurect_save_me";
		//Tag:revive_save_me
		public const string revive_save_me = "revive_save_me";
		//Tag:reward_video_not_avail_description
		public const string reward_video_not_avail_description = "reward_video_not_avail_description";
		//Tag:reward_video_not_avail_title
		public const string reward_video_not_avail_title = "reward_video_not_avail_title";
		//Tag:rights_reserved
		public const string rights_reserved = "rights_reserved";
		//Tag:score
		public const string score = "score";
		//Tag:score_initial
		public const string score_initial = "score_initial";
		//Tag:score_new
		public const string score_new = "score_new";
		//Tag:score_popup
		public const string score_popup = "score_popup";
		//Tag:selection_collect_parts
		public const string selection_collect_parts = "selection_collect_parts";
		//Tag:selection_info
		public const string selection_info = "selection_info";
		//Tag:selection_maxed
		public const string selection_maxed = "selection_maxed";
		//Tag:selection_select
		public const string selection_select = "selection_select";
		//Tag:selection_selected
		public const string selection_selected = "selection_selected";
		//Tag:selection_upgrade
		public const string selection_upgrade = "selection_upgrade";
		//Tag:settings_connect_game_center
		public const string settings_connect_game_center = "settings_connect_game_center";
		//Tag:settings_contact
		public const string settings_contact = "settings_contact";
		//Tag:settings_music_option
		public const string settings_music_option = "settings_music_option";
		//Tag:settings_privacy_and_legal
		public const string settings_privacy_and_legal = "settings_privacy_and_legal";
		//Tag:settings_restore_purchase
		public const string settings_restore_purchase = "settings_restore_purchase";
		//Tag:settings_sound_option
		public const string settings_sound_option = "settings_sound_option";
		//Tag:settings_title
		public const string settings_title = "settings_title";
		//Tag:shop_chests_title
		public const string shop_chests_title = "shop_chests_title";
		//Tag:shop_coins_desription
		public const string shop_coins_desription = "shop_coins_desription";
		//Tag:shop_coins_pack_big
		public const string shop_coins_pack_big = "shop_coins_pack_big";
		//Tag:shop_coins_pack_medium
		public const string shop_coins_pack_medium = "shop_coins_pack_medium";
		//Tag:shop_coins_pack_small
		public const string shop_coins_pack_small = "shop_coins_pack_small";
		//Tag:shop_coins_title
		public const string shop_coins_title = "shop_coins_title";
		//Tag:shop_diamons_title
		public const string shop_diamons_title = "shop_diamons_title";
		//Tag:shop_free
		public const string shop_free = "shop_free";
		//Tag:shop_iap_character_policeofficertom
		public const string shop_iap_character_policeofficertom = "shop_iap_character_policeofficertom";
		//Tag:shop_iap_description
		public const string shop_iap_description = "shop_iap_description";
		//Tag:shop_iap_pack_big
		public const string shop_iap_pack_big = "shop_iap_pack_big";
		//Tag:shop_iap_pack_medium
		public const string shop_iap_pack_medium = "shop_iap_pack_medium";
		//Tag:shop_iap_pack_small
		public const string shop_iap_pack_small = "shop_iap_pack_small";
		//Tag:special_offer_title
		public const string special_offer_title = "special_offer_title";
		//Tag:svd_game_description
		public const string svd_game_description = "svd_game_description";
		//Tag:tutorial_collect
		public const string tutorial_collect = "tutorial_collect";
		//Tag:tutorial_double_jump
		public const string tutorial_double_jump = "tutorial_double_jump";
		//Tag:tutorial_jump
		public const string tutorial_jump = "tutorial_jump";
		//Tag:tutorial_slide
		public const string tutorial_slide = "tutorial_slide";
		//Tag:tutorial_tap_to_continue
		public const string tutorial_tap_to_continue = "tutorial_tap_to_continue";
		//Tag:tutorial_tap_to_open
		public const string tutorial_tap_to_open = "tutorial_tap_to_open";
		
		/// <summary>
		/// These keys all begin with "GDPR/", and that prefix is left out of the C# identifiers.
		/// Dots and hyphens in the rest of the key become underscores. For example,
		/// "GDPR/GDPR.settings_pref_pre-information" becomes GDPR_settings_pref_pre_information,
		/// and "GDPR/select_all" becomes select_all. Because the class is nested, callers write
		/// ScriptTerms.GDPR.select_all, and short names such as submit cannot clash with top-level
		/// entries. Always take the key from the value, never from the identifier, because the two
		/// are not related one to one.
		/// </summary>
		public static class GDPR
		{
			//Tag:GDPR/GDPR.information
			public const string GDPR_information = "GDPR/GDPR.information";
			//Tag:GDPR/GDPR.information_bottom
			public const string GDPR_information_bottom = "GDPR/GDPR.information_bottom";
			//Tag:GDPR/GDPR.information_partners
			public const string GDPR_information_partners = "GDPR/GDPR.information_partners";
			//Tag:GDPR/GDPR.information_partners_new
			public const string GDPR_information_partners_new = "GDPR/GDPR.information_partners_new";
			//Tag:GDPR/GDPR.learn_privacy
			public const string GDPR_learn_privacy = "GDPR/GDPR.learn_privacy";
			//Tag:GDPR/GDPR.pref_information
			public const string GDPR_pref_information = "GDPR/GDPR.pref_information";
			//Tag:GDPR/GDPR.pref_scroll_title
			public const string GDPR_pref_scroll_title = "GDPR/GDPR.pref_scroll_title";
			//Tag:GDPR/GDPR.pref_title
			public const string GDPR_pref_title = "GDPR/GDPR.pref_title";
			//Tag:GDPR/GDPR.settings_button
			public const string GDPR_settings_button = "GDPR/GDPR.settings_button";
			//Tag:GDPR/GDPR.settings_pref_information
			public const string GDPR_settings_pref_information = "GDPR/GDPR.settings_pref_information";
			//Tag:GDPR/GDPR.settings_pref_pre-information
			public const string GDPR_settings_pref_pre_information = "GDPR/GDPR.settings_pref_pre-information";
			//Tag:GDPR/GDPR.title
			public const string GDPR_title = "GDPR/GDPR.title";
			//Tag:GDPR/deselect_all
			public const string deselect_all = "GDPR/deselect_all";
			//Tag:GDPR/select_all
			public const string select_all = "GDPR/select_all";
			//Tag:GDPR/submit
			public const string submit = "GDPR/submit";
		}
		
		/// <summary>
		/// In this group the key is the displayed sentence itself, after the "Sheet7/" prefix.
		/// Rewording the text therefore creates a different key, and any translations stored under
		/// the old wording no longer match. Each identifier is made from the text by turning every
		/// character that is not a letter or digit into an underscore. Long ones are cut short. For
		/// example, "* Play as one of your favorite characters" becomes
		/// __Play_as_one_of_your_favorite_characters, with the asterisk and the space giving two
		/// underscores. Many identifiers repeat those in Store_description, so references must be
		/// qualified with the class name.
		/// </summary>
		public static class Sheet7
		{
			//Tag:Sheet7/* Activate the special abilities of Talking Tom and Friends characters
			public const string __Activate_the_special_abilities_of_Talking_Tom_an = "Sheet7/* Activate the special abilities of Talking Tom and Friends characters";
			//Tag:Sheet7/* Collect coins, power-ups, and lots and lots of CANDY!
			public const string __Collect_coins__power_ups__and_lots_and_lots_of_C = "Sheet7/* Collect coins, power-ups, and lots and lots of CANDY!";
			//Tag:Sheet7/* Get help from your buddies: Unicorn, Dragon, Smiley Face, and Happy Cloud
			public const string __Get_help_from_your_buddies__Unicorn__Dragon__Smi = "Sheet7/* Get help from your buddies: Unicorn, Dragon, Smiley Face, and Happy Cloud";
			//Tag:Sheet7/* Make Talking Tom fly and Talking Angela turn obstacles into candy
			public const string __Make_Talking_Tom_fly_and_Talking_Angela_turn_obs = "Sheet7/* Make Talking Tom fly and Talking Angela turn obstacles into candy";
			//Tag:Sheet7/* Play as one of your favorite characters
			public const string __Play_as_one_of_your_favorite_characters = "Sheet7/* Play as one of your favorite characters";
			//Tag:Sheet7/* Run, jump, and slide through levels full of exciting obstacles
			public const string __Run__jump__and_slide_through_levels_full_of_exci = "Sheet7/* Run, jump, and slide through levels full of exciting obstacles";
			//Tag:Sheet7/* Unlock new worlds and get your candy back!
			public const string __Unlock_new_worlds_and_get_your_candy_back_ = "Sheet7/* Unlock new worlds and get your candy back!";
			//Tag:Sheet7/* Upgrade characters to improve their abilities
			public const string __Upgrade_characters_to_improve_their_abilities = "Sheet7/* Upgrade characters to improve their abilities";
			//Tag:Sheet7/- Alternative options to access all functionalities of the app without making any in-app purchase using real money (level progress, games, in-game functionalities, ads)
			public const string __Alternative_options_to_access_all_functionalitie = "Sheet7/- Alternative options to access all functionalities of the app without making any in-app purchase using real money (level progress, games, in-game functionalities, ads)";
			//Tag:Sheet7/- Items are available for different prices in virtual currency, depending on the current level reached by the player
			public const string __Items_are_available_for_different_prices_in_virt = "Sheet7/- Items are available for different prices in virtual currency, depending on the current level reached by the player";
			/// <summary>
			/// This entry comes from the bulleted "This app contains:" list. Its leading "- "
			/// becomes the two leading underscores of the identifier. The last word of the
			/// identifier does not appear in the value. That does not change behaviour, because
			/// lookups use only the quoted string and the identifier is just the name callers
			/// write. Store_description holds the same sentence under its own prefix. The two are
			/// therefore separate keys, and editing one leaves the other unchanged.
			/// </summary>
			public const string __Links_that_direct_users_to_other_apps_and_Outfit = "Sheet7/- Links that direct users to other apps and Renrebex's websites";
			//Tag:Sheet7/- Personalization of content to entice users to play the app again
			public const string __Personalization_of_content_to_entice_users_to_pl = "Sheet7/- Personalization of content to entice users to play the app again";
			/// <summary>
			/// This is another item from the "This app contains:" list. Its apostrophe and spaces
			/// each become an underscore in the identifier, which is cut short and ends on an
			/// underscore. The value carries the "Sheet7/" prefix, so it is a different key from
			/// the identical sentence in Store_description. Code must reference whichever of the
			/// two categories it actually means.
			/// </summary>
			public const string __Promotion_of_Renrebex_s_products_and_third_party_ = "Sheet7/- Promotion of Renrebex's products and third party advertising";
			//Tag:Sheet7/- The option to make in-app purchases
			public const string __The_option_to_make_in_app_purchases = "Sheet7/- The option to make in-app purchases";
			/// <summary>
			/// Here too the value is the full list sentence under "Sheet7/". It is longer than the
			/// identifier, which stops partway through the text. Two sentences that share the same
			/// opening words would produce the same shortened identifier, and C# rejects duplicate
			/// names within one class, so that would have to be resolved by hand. The quoted string
			/// is what the lookup matches, so its exact spelling, including spaces and punctuation,
			/// must stay as it is.
			/// </summary>
			public const string __Watching_videos_of_Renrebex_s_animated_characters = "Sheet7/- Watching videos of Renrebex's animated characters via You Tube integration";
			//Tag:Sheet7/An amazing new endless runner adventure starts now. The  robber has stolen your candy, but this son of a gum is dropping it everywhere  - along the street, at the beach, even at the amusement park! Choose your favorite Talking Tom and Friends character and get ready to  run, jump, and slide your way through an epic, candy-filled adventure. Pick up chests to get free coins, diamonds, new characters, and character upgrades. Chase after the robber together with fun buddies who will help you with their awesome special abilities.
			public const string An_amazing_new_endless_runner_adventure_starts_now = "Sheet7/An amazing new endless runner adventure starts now. The  robber has stolen your candy, but this son of a gum is dropping it everywhere  - along the street, at the beach, even at the amusement park! Choose your favorite Talking Tom and Friends character and get ready to  run, jump, and slide your way through an epic, candy-filled adventure. Pick up chests to get free coins, diamonds, new characters, and character upgrades. Chase after the robber together with fun buddies who will help you with their awesome special abilities.";
			/// <summary>
			/// The key is the full support-contact line under "Sheet7/". The colon, spaces, "@" and
			/// "." in the text each become an underscore in the identifier. If the contact text
			/// changes, the key changes too, so the value, the identifier and the stored
			/// translation entry must all be updated together. The identical line in
			/// Store_description is a separate key.
			/// </summary>
			public const string Customer_Support__support_renrebex_com = "Sheet7/Customer Support: support@renrebex.com";
			//Tag:Sheet7/FEATURES:
			public const string FEATURES_ = "Sheet7/FEATURES:";
			//Tag:Sheet7/Keywords
			public const string Keywords = "Sheet7/Keywords";
			//Tag:Sheet7/Now, where’s all that lollipopping candy?
			public const string Now__where_s_all_that_lollipopping_candy_ = "Sheet7/Now, where’s all that lollipopping candy?";
			//Tag:Sheet7/Oh, shhh… sugar! Talking Tom’s new candy store has been robbed! If you want to get the candy back, you’re going to have to run !
			public const string Oh__shhh__sugar__Talking_Tom_s_new_candy_store_has = "Sheet7/Oh, shhh… sugar! Talking Tom’s new candy store has been robbed! If you want to get the candy back, you’re going to have to run !";
			//Tag:Sheet7/Talking Tom Candy Run is a top new running game packed with an infinite amount of fun! It’s free to play and best to enjoy when you’re craving some juicy candy.
			public const string Talking_Tom_Candy_Run_is_a_top_new_running_game_pa = "Sheet7/Talking Tom Candy Run is a top new running game packed with an infinite amount of fun! It’s free to play and best to enjoy when you’re craving some juicy candy.";
			//Tag:Sheet7/This app contains:
			public const string This_app_contains_ = "Sheet7/This app contains:";
			//Tag:Sheet7/play,best,free,top,new,infinite,chase,running,runner,race,fun,kids,family,cat,ball,super,games
			public const string play_best_free_top_new_infinite_chase_running_runn = "Sheet7/play,best,free,top,new,infinite,chase,running,runner,race,fun,kids,family,cat,ball,super,games";
		}
		
		/// <summary>
		/// The class name uses an underscore, but every value begins with "Store description/",
		/// with a space. The class name is therefore not the key prefix and must not be used to
		/// build keys. Besides sentence keys like those in Sheet7, this group holds label-style
		/// keys such as "App name" and "Long description". Its keywords entry lists different words
		/// from Sheet7's, so the two are not copies. "GPlay - Short description" shows the naming
		/// rule: space, hyphen, space becomes three underscores, giving GPlay___Short_description.
		/// </summary>
		public static class Store_description
		{
			//Tag:Store description/* Activate the special abilities of Talking Tom and Friends characters
			public const string __Activate_the_special_abilities_of_Talking_Tom_an = "Store description/* Activate the special abilities of Talking Tom and Friends characters";
			//Tag:Store description/* Collect coins, power-ups, and lots and lots of CANDY!
			public const string __Collect_coins__power_ups__and_lots_and_lots_of_C = "Store description/* Collect coins, power-ups, and lots and lots of CANDY!";
			//Tag:Store description/* Get help from your buddies: Unicorn, Dragon, Smiley Face, and Happy Cloud
			public const string __Get_help_from_your_buddies__Unicorn__Dragon__Smi = "Store description/* Get help from your buddies: Unicorn, Dragon, Smiley Face, and Happy Cloud";
			//Tag:Store description/* Make Talking Tom fly and Talking Angela turn obstacles into candy
			public const string __Make_Talking_Tom_fly_and_Talking_Angela_turn_obs = "Store description/* Make Talking Tom fly and Talking Angela turn obstacles into candy";
			//Tag:Store description/* Play as one of your favorite characters
			public const string __Play_as_one_of_your_favorite_characters = "Store description/* Play as one of your favorite characters";
			//Tag:Store description/* Run, jump, and slide through levels full of exciting obstacles
			public const string __Run__jump__and_slide_through_levels_full_of_exci = "Store description/* Run, jump, and slide through levels full of exciting obstacles";
			//Tag:Store description/* Unlock new worlds and get your candy back!
			public const string __Unlock_new_worlds_and_get_your_candy_back_ = "Store description/* Unlock new worlds and get your candy back!";
			//Tag:Store description/* Upgrade characters to improve their abilities
			public const string __Upgrade_characters_to_improve_their_abilities = "Store description/* Upgrade characters to improve their abilities";
			//Tag:Store description/- Alternative options to access all functionalities of the app without making any in-app purchase using real money (level progress, games, in-game functionalities, ads)
			public const string __Alternative_options_to_access_all_functionalitie = "Store description/- Alternative options to access all functionalities of the app without making any in-app purchase using real money (level progress, games, in-game functionalities, ads)";
			//Tag:Store description/- Items are available for different prices in virtual currency, depending on the current level reached by the player
			public const string __Items_are_available_for_different_prices_in_virt = "Store description/- Items are available for different prices in virtual currency, depending on the current level reached by the player";
			/// <summary>
			/// This is the list item also found in Sheet7, stored again under "Store description/".
			/// The lookup matches on the whole string, prefix included, so these keys never
			/// collide. They can hold different translations. As elsewhere, the identifier's final
			/// word does not appear in the value, and only the value matters at lookup.
			/// </summary>
			public const string __Links_that_direct_users_to_other_apps_and_Outfit = "Store description/- Links that direct users to other apps and Renrebex's websites";
			//Tag:Store description/- Personalization of content to entice users to play the app again
			public const string __Personalization_of_content_to_entice_users_to_pl = "Store description/- Personalization of content to entice users to play the app again";
			/// <summary>
			/// This is the same sentence as the matching Sheet7 entry, but under the "Store
			/// description/" prefix. Its apostrophe becomes an underscore in the identifier, and
			/// the identifier is shortened and ends on an underscore. It has the same C# name as
			/// its Sheet7 counterpart, which compiles only because each sits in its own nested
			/// class.
			/// </summary>
			public const string __Promotion_of_Renrebex_s_products_and_third_party_ = "Store description/- Promotion of Renrebex's products and third party advertising";
			//Tag:Store description/- The option to make in-app purchases
			public const string __The_option_to_make_in_app_purchases = "Store description/- The option to make in-app purchases";
			/// <summary>
			/// The value repeats the Sheet7 sentence about character videos, with this category's
			/// prefix. The identifier stops before the end of the sentence, so the extra words
			/// exist only in the key. Any edit to the wording, even to spacing, must be made to
			/// this string exactly as the term is stored, because the lookup matches the whole key.
			/// </summary>
			public const string __Watching_videos_of_Renrebex_s_animated_characters = "Store description/- Watching videos of Renrebex's animated characters via You Tube integration";
			//Tag:Store description/A new running adventure from Talking Tom and Friends. Get your candy back!
			public const string A_new_running_adventure_from_Talking_Tom_and_Frien = "Store description/A new running adventure from Talking Tom and Friends. Get your candy back!";
			//Tag:Store description/App name
			public const string App_name = "Store description/App name";
			/// <summary>
			/// This is the support-contact line again, under "Store description/". It shares its
			/// identifier with the Sheet7 entry but not its key. If the contact text changes, this
			/// value and the Sheet7 value must each be updated, along with their stored terms,
			/// because the constants are separate and nothing copies one into the other.
			/// </summary>
			public const string Customer_Support__support_renrebex_com = "Store description/Customer Support: support@renrebex.com";
			//Tag:Store description/FEATURES:
			public const string FEATURES_ = "Store description/FEATURES:";
			//Tag:Store description/GPlay - Short description
			public const string GPlay___Short_description = "Store description/GPlay - Short description";
			//Tag:Store description/Keywords
			public const string Keywords = "Store description/Keywords";
			//Tag:Store description/Long description
			public const string Long_description = "Store description/Long description";
			//Tag:Store description/Now, where’s all that lollipopping candy?
			public const string Now__where_s_all_that_lollipopping_candy_ = "Store description/Now, where’s all that lollipopping candy?";
			//Tag:Store description/Run to get your candy back!
			public const string Run_to_get_your_candy_back_ = "Store description/Run to get your candy back!";
			//Tag:Store description/Talking Tom Candy Run
			public const string Talking_Tom_Candy_Run = "Store description/Talking Tom Candy Run";
			//Tag:Store description/Talking Tom Candy Run is a top new running game packed with an infinite amount of fun! It’s free to play and best to enjoy when you’re craving some juicy candy.
			public const string Talking_Tom_Candy_Run_is_a_top_new_running_game_pa = "Store description/Talking Tom Candy Run is a top new running game packed with an infinite amount of fun! It’s free to play and best to enjoy when you’re craving some juicy candy.";
			//Tag:Store description/This app contains:
			public const string This_app_contains_ = "Store description/This app contains:";
			//Tag:Store description/iTunes Subtitle
			public const string iTunes_Subtitle = "Store description/iTunes Subtitle";
			//Tag:Store description/play,new,best,free,top,fun,kids,infinite,race,chase,runner,running,games,ball,temple,super,mario
			public const string play_new_best_free_top_fun_kids_infinite_race_chas = "Store description/play,new,best,free,top,fun,kids,infinite,race,chase,runner,running,games,ball,temple,super,mario";
		}
	}
}
