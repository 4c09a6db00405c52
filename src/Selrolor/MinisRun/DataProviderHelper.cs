/*
 * Assembles view objects for one character or companion from the static rows on the shared state
 * context's balancing entity and from saved-data entities looked up by name. It also maps names
 * back to ids and picks characters with different abilities. GetCharData and GetCompData start
 * from the static row and fill level, parts and unlock state from saved entities, using defaults
 * when none exists. They then attach ability and upgrade rows and store data from GetIapData.
 * GetIapData uses Sells to find a product for the item, lets an active special offer replace it,
 * and reads price and pack from the store entity, falling back to placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Builds the view data of characters and companions from their balancing rows and the saved
	/// level, parts and unlock entries ("CharUpgradeData3", "CompPartsData1", ...).
	/// </summary>
	public static class DataProviderHelper
	{
		/// <summary>
		/// Returned by GetPrice when the store entity, its price table or the product's entry is
		/// missing.
		/// </summary>
		private const string NoPrice = "---";

		public static CSCharacterData GetCharData(int charId)
		{
			StateEntity balancing = Contexts.sharedInstance.state.balancingDataEntity;
			// The id is looked up without a check, so it must be in the static map; unlike
			// GetCompData, this method has no null result.
			CharactersStaticBalancingData staticData = balancing.characterStaticBalancingData.Map[charId];

			// Level is 1 and OwnedParts is 0 when no saved entity carries the name; for example,
			// charId 3 reads "CharUpgradeData3". Unlocked is true when the static row says so or a
			// saved flag is true. The ability and upgrade maps must also hold entries for this
			// row.
			return new CSCharacterData
			{
				Id = charId,
				Name = staticData.Name,
				WelcomeMessage = staticData.Welcomemessage,
				Rarity = staticData.RARITY,
				MinLevel = staticData.Minlevel,
				Level = GetSavedInt("CharUpgradeData" + charId, 1),
				OwnedParts = GetSavedInt("CharPartsData" + charId, 0),
				Unlocked = staticData.Unlocked || GetSavedBool("CharUnlockData" + charId),
				Ability = balancing.abilitiesBalancingData.Map[staticData.ABILITYTYPE],
				Upgrades = balancing.characterUpgradesBalancingData.Map[charId],
				IapData = GetIapData(ItemType.Character, charId)
			};
		}

		public static CSCompanionData GetCompData(int compId)
		{
			StateEntity balancing = Contexts.sharedInstance.state.balancingDataEntity;
			CompanionsStaticBalancingData staticData;
			// An unknown companion id yields null instead of an exception, so callers must check
			// the result.
			if (!balancing.companionsStaticBalancingData.Map.TryGetValue(compId, out staticData))
			{
				return null;
			}

			return new CSCompanionData
			{
				Id = compId,
				Name = staticData.Name,
				Rarity = staticData.RARITY,
				Level = GetSavedInt(CompanionUpgradeSaveDataSystem.upgradeKey + compId, 1),
				OwnedParts = GetSavedInt(CompanionPartsSaveDataSystem.partsKey + compId, 0),
				Unlocked = staticData.Unlocked || GetSavedBool(CompanionsUnlockSaveDataSystem.unlockKey + compId),
				Ability = balancing.abilitiesBalancingData.Map[staticData.ABILITYTYPE],
				Upgrades = balancing.companionsUpgradesBalancingData.Map[compId],
				IapData = GetIapData(ItemType.Companion, compId)
			};
		}

		/// <summary>
		/// -1 when no character has that name.
		/// </summary>
		public static int GetCharIndexFromName(string name)
		{
			var characters = Contexts.sharedInstance.state.balancingDataEntity.characterStaticBalancingData.Map;
			// If several characters share a name, the result is whichever one the map enumerates
			// first.
			return characters.Values.Where(x => x.Name == name).Select(x => x.ID).DefaultIfEmpty(-1).First();
		}

		public static int GetCompIndexFromName(string name)
		{
			var companions = Contexts.sharedInstance.state.balancingDataEntity.companionsStaticBalancingData.Map;
			// Same lookup as for characters: -1 when no companion has the name, and the first
			// match in map order when several do.
			return companions.Values.Where(x => x.Name == name).Select(x => x.ID).DefaultIfEmpty(-1).First();
		}

		/// <summary>
		/// The selected character, then the next unlocked characters in id order (wrapping around)
		/// whose ability is not in the list yet, up to count characters.
		/// </summary>
		public static List<int> GetUniqueCharactersStartingFromSelected(int selectedCharId, int count)
		{
			var characters = Contexts.sharedInstance.state.balancingDataEntity.characterStaticBalancingData.Map;
			List<int> ids = characters.Keys.OrderBy(x => x).ToList();
			// An id that is not in the map gives IndexOf -1, which is clamped to start 0.
			int start = Math.Max(ids.IndexOf(selectedCharId), 0);

			// The selected id is always the first entry, even when it is locked or unknown, so the
			// list has at least one entry even for a count of 0.
			var result = new List<int> { selectedCharId };
			var abilities = new HashSet<AbilityType>();
			// An unknown selected id adds no ability, so any unlocked character's ability may then
			// be used.
			if (characters.ContainsKey(selectedCharId))
			{
				abilities.Add(characters[selectedCharId].ABILITYTYPE);
			}

			// i runs from 1 to Count-1, so each other index is visited at most once. For example,
			// ids [1,2,3,4] with selected 3 give start 2 and visit 4, 1 and then 2.
			for (int i = 1; i < ids.Count && result.Count < count; i++)
			{
				CharactersStaticBalancingData character = characters[ids[(start + i) % ids.Count]];
				bool unlocked = character.Unlocked || GetSavedBool("CharUnlockData" + character.ID);

				// The unlock test comes first, so a locked character never claims an ability.
				// HashSet.Add returns false for an ability already taken, which skips that
				// character.
				if (unlocked && abilities.Add(character.ABILITYTYPE))
				{
					result.Add(character.ID);
				}
			}

			return result;
		}

		/// <summary>
		/// An item is sold for money when a character or companion store product unlocks it; while
		/// a special offer on it runs, the offer's product is the one sold.
		/// </summary>
		private static CSIapData GetIapData(ItemType itemType, int id)
		{
			StateEntity balancing = Contexts.sharedInstance.state.balancingDataEntity;
			Dictionary<int, ShopIAPsBalancingData> iaps = balancing.shopIAPsBalancingData.Map;

			// Takes the first product whose shop type, compared as an int, equals the item type
			// and which lists this item.
			ShopIAPsBalancingData iap = iaps.Values.FirstOrDefault(x => (int) x.IAPSHOPTYPE == (int) itemType && Sells(x, itemType, id));
			CSSpecialOfferData specialOfferData = new CSSpecialOfferData { IsActive = false, EndTime = DateTime.MinValue };

			// Only the first offer whose product sells this item is used, active or not. An
			// inactive one still supplies its end time in the returned data.
			foreach (SpecialOffersBalancingData offer in balancing.specialOffersBalancingData.Map.Values)
			{
				// An offer that points at a product id missing from the shop map is skipped.
				if (!iaps.ContainsKey(offer.Iapid) || !Sells(iaps[offer.Iapid], itemType, id))
				{
					continue;
				}

				specialOfferData = GetSpecialOfferData(offer.Id);
				if (specialOfferData.IsActive)
				{
					// While the offer runs, its product replaces the regular one, or supplies one
					// when no regular product matched.
					iap = iaps[offer.Iapid];
				}

				break;
			}

			// IsIap is false and the product fields stay unset when neither the shop nor an active
			// offer gave a product.
			var data = new CSIapData { IsIap = iap != null, SpecialOfferData = specialOfferData };
			if (iap != null)
			{
				data.IapProductId = iap.Productid;
				data.IapProductPrice = GetPrice(iap.Productid);
				data.IapPack = GetPack(iap.Productid);
			}

			return data;
		}

		private static bool Sells(ShopIAPsBalancingData iap, ItemType itemType, int id)
		{
			// Pairs ITEMTYPE and Index by position and stops at the shorter array, so extra
			// entries in the longer one are ignored.
			for (int i = 0; i < iap.ITEMTYPE.Length && i < iap.Index.Length; i++)
			{
				if (iap.ITEMTYPE[i] == itemType && iap.Index[i] == id)
				{
					return true;
				}
			}

			return false;
		}

		private static CSSpecialOfferData GetSpecialOfferData(int offerId)
		{
			StateContext stateContext = Contexts.sharedInstance.state;
			// No special offer entity with this id gives an inactive offer with DateTime.MinValue.
			StateEntity offer = stateContext.GetEntities(StateMatcher.SpecialOffer).FirstOrDefault(x => x.specialOffer.Id == offerId);

			if (offer == null)
			{
				return new CSSpecialOfferData { IsActive = false, EndTime = DateTime.MinValue };
			}

			// Active only while not done and the end time is strictly after the current real time;
			// an end time equal to now counts as ended.
			return new CSSpecialOfferData
			{
				IsActive = !offer.specialOffer.IsDone && offer.specialOffer.EndTime > stateContext.currentRealTime.CurrentTime,
				EndTime = offer.specialOffer.EndTime
			};
		}

		private static string GetPrice(string productId)
		{
			StateEntity valvaTor = Contexts.sharedInstance.state.valvaTorEntity;
			if (valvaTor == null || !valvaTor.hasValvaTorIapItemPriceData || valvaTor.valvaTorIapItemPriceData.pricesDictionary == null)
			{
				return NoPrice;
			}

			string price;
			return valvaTor.valvaTorIapItemPriceData.pricesDictionary.TryGetValue(productId, out price) ? price : NoPrice;
		}

		private static IapPacks GetPack(string productId)
		{
			StateEntity valvaTor = Contexts.sharedInstance.state.valvaTorEntity;
			if (valvaTor == null || !valvaTor.hasValvaTorIapuPacks || valvaTor.valvaTorIapuPacks.iapPacks == null)
			{
				return null;
			}

			// List.Find returns null when no pack has this product id.
			return valvaTor.valvaTorIapuPacks.iapPacks.Find(x => x.id == productId);
		}

		private static int GetSavedInt(string name, int defaultValue)
		{
			HashSet<StateEntity> entities = Contexts.sharedInstance.state.GetEntitiesWithName(name);
			// The count check makes zero entities give the default; SingleEntity then reads the
			// one entity with this name.
			return entities.Count > 0 ? entities.SingleEntity().integer.Amount : defaultValue;
		}

		private static bool GetSavedBool(string name)
		{
			HashSet<StateEntity> entities = Contexts.sharedInstance.state.GetEntitiesWithName(name);
			// The && skips SingleEntity when no entity exists, so a missing flag reads as false.
			return entities.Count > 0 && entities.SingleEntity().boolean.Value;
		}
	}
}
