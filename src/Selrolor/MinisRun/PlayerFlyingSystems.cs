/*
 * Groups the flying systems, which the feature executes in the order they are added here.
 */
using Entitas;

namespace Selrolor.MinisRun
{
  public class PlayerFlyingSystems : Feature
  {
    public PlayerFlyingSystems(Contexts contexts)
    {
      Add(new PlayerStartFlyingSystem(contexts));
      Add(new PlayerFlyUpSystem(contexts));
      Add(new PlayerFlyDownSystem(contexts));
      Add(new PlayerLimitFlyingPositionSystem(contexts));
      Add(new PlayerFlyDownStopSystem(contexts));
      Add(new PlayerEndFlyingSystem(contexts));
    }
  }
}
