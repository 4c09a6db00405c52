/*
 * Checks whether a begun transaction can be afforded and marks it as validated or not validated.
 * Each price component on the entity is compared with the matching balance entity, which is looked
 * up by name in the state context. A transaction shown through a rewarded ad also needs the ad
 * reward to have been awarded. The begin flag is cleared afterwards.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
	public class BeginValidationTransactionSystem : ReactiveSystem<StateEntity>
	{
		StateContext stateContext;
		public BeginValidationTransactionSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(StateMatcher.TransactionBegin);
		}

		protected override bool Filter(StateEntity entity)
		{
			return entity.isTransaction;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (var e in entities)
			{			
				// The result starts as true and is narrowed with &&, so once a check fails the
				// later validators are not called. An entity with no price components and no ad
				// flag is validated.
				bool valid = true;

				if (e.hasSoftCurrnecyPrice)
				{
					valid = valid && ValidateSoftCurrency(e.softCurrnecyPrice.Amount);
				}

				if (e.hasHardCurrencyPrice)
				{
					valid = valid && ValidateHardCurrency(e.hardCurrencyPrice.Amount);
				}

				if (e.hasCharacterPartsPrice)
				{
					valid = valid && ValidateCharacterParts(e.characterPartsPrice.CharacterId, e.characterPartsPrice.Amount);
				}

				if (e.hasCompanionPartsPrice)
				{
					valid = valid && ValidateCompanionParts(e.companionPartsPrice.CompanionId, e.companionPartsPrice.Amount);
				}

				if (e.isValvaTorRewardAdsShow)
				{
					valid = valid && stateContext.valvaTorEntity.hasValvaTorRewardAwarded;
				}

				if (valid)
				{
					e.isTransactionValidated = true;
				}
				else // invalid
				{
					e.isTransactionNotValidated = true;
				}

				// The flag is cleared for both outcomes, so the entity no longer counts as begun.
				e.isTransactionBegin = false;
			}
		}
		bool ValidateSoftCurrency(int amount)
		{
			var entity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
			return entity.hasInteger && entity.integer.Amount >= amount;
		}

		bool ValidateHardCurrency(int amount)
		{
			var entity = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity();
			return entity.hasInteger && entity.integer.Amount >= amount;
		}

		bool ValidateCharacterParts(int characterId, int amount)
		{
			// Part balances are keyed by a name plus the id; for example, character 3 is read from
			// the entity named CharPartsData3.
			var key = "CharPartsData" + characterId;
			var entity = stateContext.GetEntitiesWithName(key).SingleEntity();
			return entity.hasInteger && entity.integer.Amount >= amount;
		}

		bool ValidateCompanionParts(int companionId, int amount)
		{
			var key = "CompPartsData" + companionId;

			var entity = stateContext.GetEntitiesWithName(key).SingleEntity();
			return entity.hasInteger && entity.integer.Amount >= amount;
		}
	}
}
