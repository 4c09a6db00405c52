/*
 * Receives a DateTime through CurrentTimeChanged when the current time changes.
 */
using System;

public interface ICurrentTimeListener {
    void CurrentTimeChanged(DateTime currentTime);
}
