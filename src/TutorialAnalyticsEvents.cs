
/// <summary>
/// Tutorial milestone events: four subclasses each pass only a fixed type string to
/// TutorialAnalyticsEvent, which packs an elapsed time set by the caller under "time_passed". The
/// base is declared after its subclasses in the file, which C# allows.
/// </summary>
public class PlayFirstCardTutorialAnalyticsEvent : TutorialAnalyticsEvent
{
    public const string PLAY_FIRST_TUTORIAL_CARD = "play_first_tutorial_card";

    public PlayFirstCardTutorialAnalyticsEvent() : base(PLAY_FIRST_TUTORIAL_CARD)
    {
    }
}

public class PlaySecondCardTutorialAnalyticsEvent : TutorialAnalyticsEvent
{
    public const string PLAY_SECOND_TUTORIAL_CARD = "play_second_tutorial_card";

    public PlaySecondCardTutorialAnalyticsEvent() : base(PLAY_SECOND_TUTORIAL_CARD)
    {
    }
}

public class PlayThirdCardTutorialAnalyticsEvent : TutorialAnalyticsEvent
{
    public const string PLAY_THIRD_TUTORIAL_CARD = "play_third_tutorial_card";

    public PlayThirdCardTutorialAnalyticsEvent() : base(PLAY_THIRD_TUTORIAL_CARD)
    {
    }
}

public class StartTutorialAnalyticsEvent : TutorialAnalyticsEvent
{
    public const string START_TUTORIAL = "start_tutorial";

    public StartTutorialAnalyticsEvent() : base(START_TUTORIAL)
    {
    }
}

/// <summary>
/// Shared base for the tutorial events; because the subclasses only supply a type, a new milestone
/// needs just a constant and a constructor.
/// </summary>
public class TutorialAnalyticsEvent : AnalyticsEvent
{
    protected double _timePassed;

    public TutorialAnalyticsEvent(string type) : base(type)
    {
    }

    public override void packToMap()
    {
        _doubleData.Add("time_passed", _timePassed);
    }

    /// <summary>
    /// Write-only; if never assigned, the packed time is 0.
    /// </summary>
    public double TimePassed
    {
        set { _timePassed = value; }
    }
}
