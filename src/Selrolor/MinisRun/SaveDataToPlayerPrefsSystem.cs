using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Writes every saved value flagged ToSave to PlayerPrefs under its name, then clears the
    /// flag, which tells UpdateLocalUserStateSystem that the value is stored. Booleans are kept
    /// as 1 or 0 and dates as their binary form.
    /// </summary>
    public class SaveDataToPlayerPrefsSystem : ReactiveSystem<StateEntity>
    {
        public SaveDataToPlayerPrefsSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ToSave.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isToSave && entity.hasName;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                Save(e);
                e.isToSave = false;
            }

            PlayerPrefs.Save();
        }

        private static void Save(StateEntity e)
        {
            string key = e.name.Name;

            if (e.hasInteger)
            {
                PlayerPrefs.SetInt(key, e.integer.Amount);
            }
            else if (e.hasBoolean)
            {
                PlayerPrefs.SetInt(key, e.boolean.Value ? 1 : 0);
            }
            else if (e.hasStringData)
            {
                PlayerPrefs.SetString(key, e.stringData.Value);
            }
            else if (e.hasDateTime)
            {
                PlayerPrefs.SetString(key, e.dateTime.Value.ToBinary().ToString());
            }
        }
    }
}
