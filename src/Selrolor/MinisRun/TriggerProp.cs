/*
 * Groups the trigger parts of one level element: camera size, kill zone, skin change, speed
 * change, level end, tutorial and tutorial end. A disabled trigger adds nothing, even if some of
 * its parts are enabled. When the trigger is enabled, each part still checks its own flag, so any
 * combination of parts can apply to the same entity.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class TriggerProp : AbstractProperty
    {
        public CameraSizeProp CameraSize = new CameraSizeProp();
        public KillZoneProp KillZone = new KillZoneProp();
        public SkinChangeProp SkinChange = new SkinChangeProp();
        public SpeedChangeProp SpeedChange = new SpeedChangeProp();
        public LevelEndProp LevelEnd = new LevelEndProp();
        public TutorialEndProp TutorialEnd = new TutorialEndProp();
        public TutorialProp Tutorial = new TutorialProp();

        public TriggerProp()
        {
        }

        /// <summary>
        /// Every part is rebuilt through its own copy constructor, so the copy shares no part
        /// instance with the source.
        /// </summary>
        public TriggerProp(TriggerProp trigger)
        {
            IsEnabled = trigger.IsEnabled;
            CameraSize = new CameraSizeProp(trigger.CameraSize);
            KillZone = new KillZoneProp(trigger.KillZone);
            SkinChange = new SkinChangeProp(trigger.SkinChange);
            SpeedChange = new SpeedChangeProp(trigger.SpeedChange);
            LevelEnd = new LevelEndProp(trigger.LevelEnd);
            Tutorial = new TutorialProp(trigger.Tutorial);
            TutorialEnd = new TutorialEndProp(trigger.TutorialEnd);
        }

        /// <summary>
        /// LevelElement draws an enabled trigger as a half-transparent cube whose color mixes one
        /// color per enabled part.
        /// </summary>
        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                CameraSize.AddToEntity(entity);
                KillZone.AddToEntity(entity);
                SkinChange.AddToEntity(entity);
                SpeedChange.AddToEntity(entity);
                LevelEnd.AddToEntity(entity);
                Tutorial.AddToEntity(entity);
                TutorialEnd.AddToEntity(entity);
            }
        }
    }
}
