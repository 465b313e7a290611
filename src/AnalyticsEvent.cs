/*
 * AnalyticsCallData holds four typed key-value maps. AnalyticsEvent adds an event name fixed by
 * its constructor and a packToMap hook that subclasses override to copy their own fields into
 * those maps.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsCallData
{
	protected Dictionary<string, bool> _boolData = new Dictionary<string, bool>();
	protected Dictionary<string, long> _longData = new Dictionary<string, long>();
	protected Dictionary<string, double> _doubleData = new Dictionary<string, double>();
	protected Dictionary<string, string> _stringData = new Dictionary<string, string>();

	public Dictionary<string, bool> BoolData
	{
		get { return _boolData; }
	}

	public Dictionary<string, long> LongData
	{
		get { return _longData; }
	}

	public Dictionary<string, double> DoubleData
	{
		get { return _doubleData; }
	}
	
	public Dictionary<string, string> StringData
	{
		get { return _stringData; }
	}
}

public class AnalyticsEvent : AnalyticsCallData
{
    private string _type;

    public AnalyticsEvent(string type)
    {
        _type = type;
    }

    public string GetName()
    {
        return _type;
    }

    /// <summary>
    /// Does nothing here, so an event that does not override it keeps whatever the maps already
    /// hold.
    /// </summary>
    public virtual void packToMap()
    {
    }
}
