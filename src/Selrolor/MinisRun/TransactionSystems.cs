namespace Selrolor.MinisRun
{
    /// <summary>
    /// A transaction is validated, granted, then paid. The grant systems skip a transaction
    /// already granted, so the finalizer that marks it granted comes after all of them, and the
    /// price systems that react to the grant come after the finalizer.
    /// </summary>
    public class TransactionSystems : Feature
    {
        public TransactionSystems(Contexts contexts) : base("Transaction Systems")
        {
            Add(new PrepareBoughtChestTransactionSystem(contexts));
            Add(new BeginRewardVideoTransactionSystem(contexts));
            Add(new BeginValidationTransactionSystem(contexts));
            Add(new ProposeExchangeTransactionSystem(contexts));

            Add(new GrantBoughtCharacterUnlockTransactionSystem(contexts));
            Add(new GrantBoughtChestTransactionSystem(contexts));
            Add(new GrantBoughtCompanionUnlockTransactionSystem(contexts));
            Add(new GrantBoughtCurrencyTransactionSystem(contexts));
            Add(new GrantBoughtLevelTransactionSystem(contexts));
            Add(new GrantDailyMissionExchangeTransactionSystem(contexts));
            Add(new GrantBoughtPlayerRestoreSystem(contexts));
            Add(new GrantTransactionFinalizeSystem(contexts));

            Add(new ConsumeCurrencyPriceTransactionSystem(contexts));
            Add(new ConsumePartsPriceTransactionSystem(contexts));
            Add(new ConsumeVideoTransactionSystem(contexts));
        }
    }
}
