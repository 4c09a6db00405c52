/*
 * Holds the saved tutorial state as plain lists that Unity can serialize: one progress record per
 * group id, and the outgame levels already passed. Both writers check for an existing entry before
 * adding, so repeated calls through these methods never add a second record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Saved tutorial progress: the state of each tracked step and the outgame tutorial levels
	/// already passed.
	/// </summary>
	[Serializable]
	public class TutorialProgressData
	{
		[Serializable]
		private class GroupProgress
		{
			public string GroupId;
			public TutorialProgress Progress;
		}

		[SerializeField] private List<GroupProgress> groups = new List<GroupProgress>();
		[SerializeField] private List<TutorialOutgameLevel> passedLevels = new List<TutorialOutgameLevel>();

		public void ReplaceGroupProgress(string groupId, TutorialProgress progress)
		{
			// This is a linear search by group id. A missing id adds a new record; an existing id
			// is updated in place.
			GroupProgress group = groups.Find(x => x.GroupId == groupId);

			if (group == null)
			{
				groups.Add(new GroupProgress { GroupId = groupId, Progress = progress });
			}
			else
			{
				group.Progress = progress;
			}
		}

		public void AddPassedTutorialLevel(TutorialOutgameLevel tutorialLevel)
		{
			// A level that is passed again is ignored, so the list does not grow.
			if (!passedLevels.Contains(tutorialLevel))
			{
				passedLevels.Add(tutorialLevel);
			}
		}

		public bool IsTutorialLevelPassed(TutorialOutgameLevel tutorialLevel)
		{
			return passedLevels.Contains(tutorialLevel);
		}
	}
}
