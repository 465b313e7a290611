
/// <summary>
/// Extends AnalyticsEvent directly, not LoadGameAnalyticsEvent, yet packs its elapsed time under
/// the same "time_passed" double key; the write-only TimePassed stays 0 unless set.
/// </summary>
public class LoadDataFinishedAnalyticsEvent : AnalyticsEvent
{
    public const string LOAD_DATA_FINISHED = "load_data_finished";
    private double _timePassed;

    public LoadDataFinishedAnalyticsEvent() : base(LOAD_DATA_FINISHED)
    {
    }

    public override void packToMap()
    {
        _doubleData.Add("time_passed", _timePassed);
    }

    public double TimePassed
    {
        set { _timePassed = value; }
    }
}
