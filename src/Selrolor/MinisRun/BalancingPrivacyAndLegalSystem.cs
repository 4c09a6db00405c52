/*
 * Attaches the first privacy-and-legal row from a Resources asset to the shared balancing entity.
 * Initialize returns early if the component is already present. When the asset cannot be loaded as
 * PrivacyAndLegalBalancing, an error is logged and no component is added.
 */
using UnityEngine;
using Entitas;

namespace Selrolor.MinisRun
{
    public class BalancingPrivacyAndLegalSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_PATH = "BalancingData/PrivacyAndLegalBalancing";

        public BalancingPrivacyAndLegalSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasPrivacyAndLegacyBalancingData)
                return;

            AddPrivacyAndLegalBalancing(balancingEntity);
        }

        private void AddPrivacyAndLegalBalancing(StateEntity balancingEntity)
        {
            PrivacyAndLegalBalancing balancing = Resources.Load(BALANCING_PATH) as PrivacyAndLegalBalancing;

            // Resources.Load returns null for a missing asset, and the as-cast gives null for the
            // wrong type. Both cases end here, leaving the entity without the component.
            if (null == balancing)
            {
                Debug.LogError("Missing Privacy and Legal balancing data");
                return;
            }

            // Only row 0 is used, and any further rows in the asset are ignored.
            balancingEntity.AddPrivacyAndLegacyBalancingData(balancing.DataArray[0]);
        }
    }
}
