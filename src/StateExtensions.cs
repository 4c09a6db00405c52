/*
 * Registers named saved-state entries in the state context. CreateData makes a saved, to-be-loaded
 * entity under a name, and it does nothing if that name already exists. The typed helpers call
 * CreateData and attach a default value only when a new entity was made, so an existing entry
 * keeps its value and type.
 */
using System;
using Entitas;
using UnityEngine;
using Selrolor.MinisRun;

public static class StateExtensions
{
    public static StateEntity CreateData(this StateContext stateContext, string name, bool isUserStateData)
    {
        // A name already used by any entity returns null. For example, calling
        // CreateIntegerData("coins", 5) and then CreateIntegerData("coins", 9) keeps the first
        // entity, and 9 is never applied.
        if (stateContext.GetEntitiesWithName(name).Count > 0)
            return null;

        StateEntity se = stateContext.CreateEntity();

        se.isSavedData = true;
        se.isUserStateData = isUserStateData;

        se.AddName(name);
        // isToLoad marks the entity so a stored value can later replace the default added by the
        // calling helper.
        se.isToLoad = true;

        return se;
    }

    public static void CreateIntegerData(this StateContext stateContext, string name, int defaultValue = 0, bool synchronizeInDashboard = false)
    {
        // The synchronizeInDashboard argument becomes the entity's isUserStateData flag.
        StateEntity se = CreateData(stateContext, name, synchronizeInDashboard);

        if (se != null)
            se.AddInteger(defaultValue);
    }

    public static void CreateBoolData(this StateContext stateContext, string name, bool defaultValue = false, bool synchronizeInDashboard = false)
    {
        StateEntity se = CreateData(stateContext, name, synchronizeInDashboard);

        if (se != null)
            se.AddBoolean(defaultValue);
    }

    public static void CreateStringData(this StateContext stateContext, string name, string defaultValue, bool synchronizeInDashboard)
    {
        StateEntity se = CreateData(stateContext, name, synchronizeInDashboard);

        if (se != null)
            se.AddStringData(defaultValue);
    }

    public static void CreateDateTimeData(this StateContext stateContext, string name, DateTime defaultValue, bool synchronizeInDashboard)
    {
        StateEntity se = CreateData(stateContext, name, synchronizeInDashboard);

        if (se != null)
            se.AddDateTime(defaultValue);
    }
}
