/*
 * UI-context components that describe a flying-element effect and the chest result cards. The
 * arrival flag is declared as an event.
 */
using System;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [UI]
    public sealed class FlyingElementEffectComponent : Entitas.IComponent
    {
        public GameObject ElementPrefab;
        public List<RectTransform> PathPoints;
        public int ElementsAmount;
        public float EffectDuration;
        public Action Callback;
        public AnimationCurve CurveZ;
    }

    [UI]
    public sealed class FlyingChestResultsComponent : Entitas.IComponent
    {
        public List<CRRewardCard> ResultCards;
    }

    [UI]
    [Event(false)]
    public sealed class FlyingChestResultArrivedComponent : Entitas.IComponent { }
}
