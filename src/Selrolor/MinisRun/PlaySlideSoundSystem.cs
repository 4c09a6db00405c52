/*
 * Maps slide input flags to the slide loop sound. A slide start asks for the loop to play and a
 * slide stop asks for it to stop, both through new state entities.
 */
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun {
    public class PlaySlideSoundSystem : ReactiveSystem<InputEntity> {
        const string SLIDE_SOUND_ID = "character_slide_loop";
        readonly StateContext stateContext;

        PlaySoundResult sound;

        public PlaySlideSoundSystem(Contexts contexts) : base(contexts.input) {
            stateContext = contexts.state;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.InputSlideStart.Added(), InputMatcher.InputSlide.Added(), InputMatcher.InputSlideStop.Added());
        }

        protected override bool Filter(InputEntity entity) {
            return entity.isInputSlide || entity.isInputSlideStart || entity.isInputSlideStop;
        }

        protected override void Execute(System.Collections.Generic.List<InputEntity> entities) {
            foreach(var e in entities) {
                // An entity flagged InputSlide alone passes the filter but requests nothing. If
                // start and stop are both set, start wins.
                if(e.isInputSlideStart)
                    stateContext.CreateEntity().AddPlayLoopSoundEffect(SLIDE_SOUND_ID);
                else if(e.isInputSlideStop)
                    stateContext.CreateEntity().AddStopLoopSoundEffect(SLIDE_SOUND_ID);
            }
        }
    }
}
