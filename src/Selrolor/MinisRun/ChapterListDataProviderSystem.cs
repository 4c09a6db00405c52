/*
 * Answers chapter list requests: when a UI entity gains Setup while flagged with the chapter list
 * request, it receives a list of chapter data built from the state context's chapter balancing
 * map. The list is built once per run, and the same list is passed to every entity answered in
 * that run.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ChapterListDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly StateContext stateContext;

        public ChapterListDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }
        
        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUIChapterListRequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            List<WSChapterData> chapters = CreateChapterDataList();
            foreach (UIEntity entity in entities) { // filter ignores, so Setup is irrelevant...
                entity.AddUIChapterListResponse(chapters);
            }
        }

        /// <summary>
        /// Probes ids 0 to ChapterSettings.Length - 1 and keeps only those present in the balancing
        /// map. For example, 3 settings and map keys 0, 2 and 5 give chapters 0 and 2, in that
        /// order.
        /// </summary>
        private List<WSChapterData> CreateChapterDataList() {
            List<WSChapterData> lst = new List<WSChapterData>();
            ChapterSettingsSO[] chapterSettings = SettingsService.SettingsSO.ChapterSettings;
            
            for (int i = 0; i < chapterSettings.Length; i++) {
                if (stateContext.balancingDataEntity.chapterBalancingData.Map.ContainsKey(i)) {
                    var chapOrg = stateContext.balancingDataEntity.chapterBalancingData.Map[i];
                    var chapter = new WSChapterData(chapOrg.Chapterid, chapOrg.Chaptername, chapOrg.Requiredstars);
                    lst.Add(chapter);
                }
            }            
            return lst;
        }
    }
}
