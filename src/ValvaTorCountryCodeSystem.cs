/*
 * Keeps the ValvaTor country code state. At startup it stores the list of valid country codes, and
 * later it reacts to two state events. A grid-downloaded event writes the current country code
 * into a new saved-data entity, or NotShow when the age gate need not show the override. A
 * select-country-code event passes the chosen code to the gate manager as an override.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;

public class ValvaTorCountryCodeSystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    readonly StateContext stateContext;

    private VALVATORGateManager gateManager;
    private VALVATORDataManager dataManager;
    public ValvaTorCountryCodeSystem(Contexts contexts) : base(contexts.state)
    {
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        // Without the ValvaTor entity both managers stay null, and Execute is guarded by Filter
        // requiring the entity.
        if (stateContext.valvaTorEntity == null)
        {
            return;
        }
        gateManager = stateContext.valvaTorEntity.valvaTorAgeGateManager.Manager;
        dataManager = stateContext.valvaTorEntity.valvaTorDataManager.Manager;

        // Add throws in Entitas when the component already exists, hence the has check.
        if (!stateContext.valvaTorEntity.hasValvaTorCountryCodes)
        {
            var listString = dataManager.GetValidCountryCodes();
            // A null or empty string gives an empty list instead of being parsed.
            var list = !string.IsNullOrEmpty(listString) ? VALVATORTypesMarshaling.ToList<string>(listString) : new List<string>();
            stateContext.valvaTorEntity.AddValvaTorCountryCodes(list);
        }
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(
            StateMatcher.ValvaTorSelectCountryCode.Added(),
            StateMatcher.ValvaTorGridDownloaded.Added()
        );
    }

    protected override bool Filter(StateEntity entity)
    {
        return stateContext.valvaTorEntity != null;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        // Both checks run for each entity, so one entity carrying both first fetches the code,
        // then applies the override.
        foreach (var entity in entities)
        {
            if (entity.isValvaTorGridDownloaded)
            {
                FetchCountryCode();
            }
            if (entity.hasValvaTorSelectCountryCode)
            {
                gateManager.SetCountryCodeOverride(entity.valvaTorSelectCountryCode.countryCode);
            }
        }
    }

    private void SetCountryCode(string code = null)
    {
        // Each call creates a fresh entity named countryCodeSendKey rather than updating an
        // existing one.
        var entity = stateContext.CreateEntity();
        entity.isSavedData = true;
        entity.AddName("countryCodeSendKey");
        entity.AddStringData(code);
    }

    private void FetchCountryCode()
    {
        var mustShow = gateManager.MustShowCountryCodeOverrideEnabled();
            
        if (!mustShow)
        {
            SetCountryCode("NotShow");
            return;
        }
        
        var cachedCountryCode = gateManager.GetCurrentCountryCode();
        SetCountryCode(cachedCountryCode);
    }
}
