/*
 * At startup, marks the session entity as a first launch when GameIntroHelper reports intro time;
 * a missing session entity or an existing mark leaves everything untouched.
 */
using Entitas;
using Selrolor.MinisRun;

public class FirstLaunchCheckSystem : IInitializeSystem
{
    readonly StateContext stateContext;

    public FirstLaunchCheckSystem(Contexts contexts)
    {
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        if (stateContext.sessionEntity == null)
        {
            return;
        }
        if (stateContext.sessionEntity.isGameFirstLaunch)
        {
            return;
        }
        stateContext.sessionEntity.isGameFirstLaunch = GameIntroHelper.IsIntroTime();
    }
}
