using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads every saved value flagged ToLoad from PlayerPrefs, in the form
    /// SaveDataToPlayerPrefsSystem writes it; a value never saved keeps its default. The flag is
    /// cleared, and once a batch is loaded every save-data listener is told, so the listeners
    /// registered by the systems' Initialize hear of the first load. The values made by the
    /// systems' Initialize are loaded there already, so what is kept from them (the paid user
    /// among them) is in place by the time the listeners are told, in the first frame.
    /// </summary>
    public class LoadDataFromPlayerPrefsSystem : ReactiveSystem<StateEntity>, IInitializeSystem
    {
        private readonly IGroup<UIEntity> listeners;
        private readonly IGroup<StateEntity> toLoad;

        public LoadDataFromPlayerPrefsSystem(Contexts contexts) : base(contexts.state)
        {
            listeners = contexts.uI.GetGroup(UIMatcher.SaveDataLoadedListener);
            toLoad = contexts.state.GetGroup(StateMatcher.ToLoad);
        }

        public void Initialize()
        {
            foreach (var e in toLoad.GetEntities())
            {
                if (e.hasName && PlayerPrefs.HasKey(e.name.Name))
                {
                    Load(e);
                }
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.ToLoad.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isToLoad && entity.hasName;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                if (PlayerPrefs.HasKey(e.name.Name))
                {
                    Load(e);
                }

                e.isToLoad = false;
            }

            foreach (var listener in listeners.GetEntities())
            {
                listener.saveDataLoadedListener.listener.OnDataLoaded();
            }
        }

        private static void Load(StateEntity e)
        {
            string key = e.name.Name;

            if (e.hasInteger)
            {
                e.ReplaceInteger(PlayerPrefs.GetInt(key));
            }
            else if (e.hasBoolean)
            {
                e.ReplaceBoolean(PlayerPrefs.GetInt(key) != 0);
            }
            else if (e.hasStringData)
            {
                e.ReplaceStringData(PlayerPrefs.GetString(key));
            }
            else if (e.hasDateTime)
            {
                long binary;
                if (long.TryParse(PlayerPrefs.GetString(key), out binary))
                {
                    e.ReplaceDateTime(DateTime.FromBinary(binary));
                }
            }
        }
    }
}
