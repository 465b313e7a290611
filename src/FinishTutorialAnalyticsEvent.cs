/*
 * Tutorial event type that only passes the name "finish_tutorial" to its TutorialAnalyticsEvent
 * base.
 */
using UnityEngine;

public class FinishTutorialAnalyticsEvent : TutorialAnalyticsEvent
{
    #region variables
    public const string FINISH_TUTORIAL = "finish_tutorial";

    #endregion

    public FinishTutorialAnalyticsEvent()
        : base(FINISH_TUTORIAL)
    {
    }
}
