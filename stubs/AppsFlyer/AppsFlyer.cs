// Stands in for the AppsFlyer analytics SDK (plain stand-in): settings are kept, events are kept in AppsFlyer.Events and written to Debug.Log.
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyer
{
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();
    public static string DevKey;
    public static string AppId;
    public static string CustomerUserId;

    public static void init(string devKey)
    {
        DevKey = devKey;
    }

    public static void setAppsFlyerKey(string key)
    {
        DevKey = key;
    }

    public static void setAppID(string appleAppId)
    {
        AppId = appleAppId;
    }

    public static void setCustomerUserID(string id)
    {
        CustomerUserId = id;
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
        List<string> values = new List<string>();
        if (eventValues != null)
        {
            foreach (KeyValuePair<string, string> pair in eventValues)
            {
                values.Add(pair.Key + "=" + pair.Value);
            }
        }
        Debug.Log("AppsFlyer event: " + eventName + " " + string.Join(", ", values));
    }
}
