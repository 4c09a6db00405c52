using System;
using System.Collections;
using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// The course timetable panel. Saving it marks the picture as saved, which makes the course
    /// reward claimable, and calls back a frame later.
    /// </summary>
    public class MidenoDlgCourseUIBase : MonoBehaviour
    {
        public virtual void setData()
        {
        }

        public void SavePic(Action callback)
        {
            MidenoSchoolOpenCourseData.setSavePicflag(true);
            StartCoroutine(CallBackNextFrame(callback));
        }

        private IEnumerator CallBackNextFrame(Action callback)
        {
            yield return null;
            callback();
        }
    }
}
