
/// <summary>
/// Base for the load-step events: callers set the write-only elapsed time, and packToMap adds it to
/// the double map as "time_passed", or 0 if it was never set.
/// </summary>
public class LoadGameAnalyticsEvent : AnalyticsEvent
{
    protected double _timePassedFromStart;

    public LoadGameAnalyticsEvent(string type) : base(type)
    {
    }

    public override void packToMap()
    {
        _doubleData.Add("time_passed", _timePassedFromStart);
    }

    public double TimePassedFromStart
    {
        set { _timePassedFromStart = value; }
    }
}
