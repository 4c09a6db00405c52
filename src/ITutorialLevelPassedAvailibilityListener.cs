/*
 * Receives the list of TutorialOutgameLevel entries that are unlocked.
 */
using System.Collections.Generic;

public interface ITutorialLevelPassedAvailibilityListener {
    void LevelUnlocked(List<TutorialOutgameLevel> unlockedLevels);
}
