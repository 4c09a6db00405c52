/*
 * Entity contract for one component pairing a Unity ResourceRequest with an Action callback, with
 * add, replace and remove.
 */
using UnityEngine;
using System;

public interface IAsyncRequestEntity {
    AsyncRequestComponent asyncRequest { get; }
    bool hasAsyncRequest { get; }

    void AddAsyncRequest(ResourceRequest newRequest, Action newCallback);
    void ReplaceAsyncRequest(ResourceRequest newRequest, Action newCallback);
    void RemoveAsyncRequest();
}
