// Stands in for the AppsFlyer analytics SDK (plain stand-in): settings are taken and not kept; events are written to Debug.Log.
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyer
{
    public static void init(string devKey)
    {
    }

    public static void setAppsFlyerKey(string key)
    {
    }

    public static void setAppID(string appleAppId)
    {
    }

    public static void setCustomerUserID(string id)
    {
    }

    /// <summary>
    /// Logged only; the SDK sends events to AppsFlyer.
    /// </summary>
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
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
