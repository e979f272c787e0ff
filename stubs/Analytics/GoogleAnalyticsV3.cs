// Stand-in for the analytics plugin: records and prints each event hit.
using System;
using System.Collections.Generic;

public class EventHitBuilder
{
    public string category, action, label;
    public long value;

    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
    public EventHitBuilder SetEventLabel(string eventLabel) { label = eventLabel; return this; }
    public EventHitBuilder SetEventValue(long eventValue) { value = eventValue; return this; }
}

public class GoogleAnalyticsV3
{
    static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();
    public readonly List<EventHitBuilder> hits = new List<EventHitBuilder>();

    public static GoogleAnalyticsV3 getInstance() { return instance; }

    /// <summary>
    /// The plugin sends the hit to the analytics service; this stub sends nothing off the device.
    /// </summary>
    public void LogEvent(EventHitBuilder builder)
    {
        hits.Add(builder);
        Console.WriteLine("[analytics] " + builder.category + " / " + builder.action + " / " + builder.label + " / " + builder.value);
    }
}
