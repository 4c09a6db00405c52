/*
 * Holds the receivers DisplayHighScoreEventSystem calls with the UI entity once its flag is set.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class DisplayHighScoreListenerComponent : IComponent {
    public List<IDisplayHighScoreListener> value;
}
