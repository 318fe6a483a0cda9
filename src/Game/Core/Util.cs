/*
 * Provides the game clock, number and time text, delayed callbacks, a camera shake and lookups
 * that combine user data with DBLoader tables. GetUnixTime keeps its base offset in static fields
 * and writes the clock to PlayerPrefs at most once every CLOCK_SAVE_STEP seconds; GetTimeHour
 * reads it. The coroutine helpers run on the host when it is active, otherwise on the MGScene
 * singleton, which is kept across scene loads. The other methods hold no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GameDataEditor;
using UnityEngine;
using Random = UnityEngine.Random;

// Small helpers shared by the whole game.
public static class Util
{
    // The game clock: the device's clock (UTC) at the start, moved on by the frames since, never going back between
    // runs (not earlier than the last saved clock or the saved leave time).
    const string CLOCK_KEY = "_clockUnixTime";
    /// <summary>
    /// The stored clock is rewritten only once the game clock is this many seconds past it, so a
    /// stored value can lag by up to nine seconds.
    /// </summary>
    const int CLOCK_SAVE_STEP = 10;
    /// <summary>
    /// -1 means no base yet; the base is the game-clock second at realtimeSinceStartup zero.
    /// </summary>
    static int _clockBase = -1;
    static float _lastRealtime;
    static string _clockSavePath;

    const string MAIL_ADDRESS = "growtower@example.com";

    static readonly string[] KMBT_UNITS = { "", "K", "M", "B", "T" };

    public static int GetUnixTime()
    {
        float now = Time.realtimeSinceStartup;
        int saved = PlayerPrefs.GetInt(CLOCK_KEY, 0);
        // The base is rebuilt on the first call, when realtimeSinceStartup has gone back, or when
        // the data path changed. Example: device 1000, saved 1200, now 5.5 gives base 1200 - 5 =
        // 1195 and a clock of 1200.
        if (_clockBase < 0 || now < _lastRealtime || _clockSavePath != Application.persistentDataPath)
        {
            _clockSavePath = Application.persistentDataPath;
            int resume = Math.Max(saved, PlayerPrefs.GetInt("_outUnixTime", 0));
            _clockBase = Math.Max((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), resume) - (int)now;
        }
        _lastRealtime = now;

        int unixTime = _clockBase + (int)now;
        // Example: saved 1200 and clock 1209 skip the write; 1210 stores 1210.
        if (unixTime >= saved + CLOCK_SAVE_STEP)
        {
            PlayerPrefs.SetInt(CLOCK_KEY, unixTime);
        }
        return unixTime;
    }

    // Hour of the day (UTC) on the game clock.
    public static int GetTimeHour()
    {
        // Unix seconds count from midnight UTC, so 3600 s per hour mod 24 is the UTC hour.
        return (GetUnixTime() / 3600) % 24;
    }

    public static string GetThousandCommaText(double number)
    {
        // Truncate drops the fraction without rounding, and the invariant culture keeps commas on
        // any device locale: 1234567.9 gives "1,234,567".
        return Math.Truncate(number).ToString("#,0", CultureInfo.InvariantCulture);
    }

    // 1234 -> "1.23K", 5600000 -> "5.6M"
    public static string GetNumberByKMBT(double number)
    {
        double value = Math.Truncate(number);
        int unit = 0;
        // Divides by 1000 per unit, stopping at T, so 5e15 gives "5000T".
        while (Math.Abs(value) >= 1000d && unit < KMBT_UNITS.Length - 1)
        {
            value /= 1000d;
            unit++;
        }
        if (unit == 0)
        {
            return value.ToString("0", CultureInfo.InvariantCulture);
        }
        // Floors to two decimals: 1234 goes 1.234, 123.4, 123, then "1.23K".
        return (Math.Floor(value * 100d) / 100d).ToString("0.##", CultureInfo.InvariantCulture) + KMBT_UNITS[unit];
    }

    // hh:mm:ss
    public static string GetReplaceTime(int sec)
    {
        // Negative input shows as zero; hours are not wrapped, so 90000 gives "25:00:00".
        sec = Math.Max(0, sec);
        return string.Format("{0:00}:{1:00}:{2:00}", sec / 3600, sec / 60 % 60, sec % 60);
    }

    // Nd hh:mm:ss once a day or more is left
    public static string GetReplaceTime2(int sec)
    {
        sec = Math.Max(0, sec);
        int day = sec / 86400;
        if (day > 0)
        {
            // 90061 gives day 1 and remainder 3661, so "1d 01:01:01".
            return string.Format("{0}d {1}", day, GetReplaceTime(sec % 86400));
        }
        return GetReplaceTime(sec);
    }

    // mm:ss, or h:mm:ss past an hour
    public static string GetReplaceTime3(int sec)
    {
        sec = Math.Max(0, sec);
        if (sec >= 3600)
        {
            return string.Format("{0}:{1:00}:{2:00}", sec / 3600, sec / 60 % 60, sec % 60);
        }
        // 125 gives "02:05"; at 3725 the hour branch gives "1:02:05".
        return string.Format("{0:00}:{1:00}", sec / 60, sec % 60);
    }

    // n + (n+1) + ... + m
    public static int GetSumNfromM(int n, int m)
    {
        if (m < n)
        {
            return 0;
        }
        // The product is taken in long so large ranges do not overflow before halving; n = 3, m =
        // 5 gives 8 * 3 / 2 = 12.
        return (int)(((long)n + m) * (m - n + 1) / 2);
    }

    public static void CallFuncAfterTime(float sec, Action func, MonoBehaviour host = null)
    {
        // An inactive object cannot start coroutines, hence the MGScene fallback; WaitForSeconds
        // follows Time.timeScale, so PlaySpeedChanger speeds or pauses the wait.
        MonoBehaviour runner = (host != null && host.gameObject.activeInHierarchy) ? host : MGScene.instance;
        runner.StartCoroutine(funcAfterTime(sec, func));
    }

    static IEnumerator funcAfterTime(float sec, Action func)
    {
        yield return new WaitForSeconds(sec);
        func();
    }

    // Runs func once the animation the caller just triggered has played to its end.
    public static void CallFuncAfterChangedAnimEnd(MonoBehaviour host, Animator ani, Action func)
    {
        MonoBehaviour runner = (host != null && host.gameObject.activeInHierarchy) ? host : MGScene.instance;
        runner.StartCoroutine(funcAfterAnimEnd(ani, func));
    }

    static IEnumerator funcAfterAnimEnd(Animator ani, Action func)
    {
        // the trigger changes the state on the next frame
        yield return null;
        // Waits while the layer is in a transition or the state has not reached normalizedTime 1;
        // with no animator or controller, func runs after one frame.
        while (ani != null && ani.runtimeAnimatorController != null
               && (ani.IsInTransition(0) || ani.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f))
        {
            yield return null;
        }
        func();
    }

    public static void CallStopAllCoroutine(MonoBehaviour host)
    {
        host.StopAllCoroutines();
    }

    // Shakes the battle camera for the given time, fading out.
    public static IEnumerator earthQuake(float duration)
    {
        Transform camTs = GameSceneClass._gMainCamTs;
        if (camTs == null)
        {
            yield break;
        }

        Vector3 originPos = camTs.position;
        float factor = 1f;
        while (duration > 0f)
        {
            duration -= Time.deltaTime;
            // The amplitude falls by 2 per second whatever the duration, so shaking fades out
            // within half a second; x and y take separate random samples.
            factor = Mathf.Max(0f, factor - Time.deltaTime * 2f);
            camTs.position = new Vector3(originPos.x + (Random.insideUnitSphere * factor).x,
                originPos.y + (Random.insideUnitSphere * factor).y, originPos.z);
            yield return null;
        }
        // Puts the camera back so the shake leaves no offset.
        camTs.position = originPos;
    }

    // Colour of an item's grade; equipment of a lower tier shows it darker unless bRatingOnly.
    public static Color GetRatingTextColor(eRating rating, bool bRatingOnly = false, int tier = 0)
    {
        Color color;
        if (rating == eRating.Unique)
        {
            color = new Color(1f, 0.55f, 0f);
        }
        else
        {
            // Grades are counted from Normal; Unique is checked first, and any grade two or more
            // above Normal that is not Unique takes the purple default.
            switch ((int)rating - (int)eRating.Normal)
            {
                case <= 0:
                    color = Color.white;
                    break;
                case 1:
                    color = new Color(0.35f, 0.85f, 0.35f);
                    break;
                case 2:
                    color = new Color(0.3f, 0.6f, 1f);
                    break;
                default:
                    color = new Color(0.75f, 0.4f, 1f);
                    break;
            }
        }

        if (!bRatingOnly && tier > 0)
        {
            // Tier 5 gives brightness 0.8, tier 10 or above 1.0; tier 0 keeps the colour and alpha
            // becomes 1 only when darkened.
            float bright = 0.6f + 0.4f * Mathf.Clamp01(tier / 10f);
            color = new Color(color.r * bright, color.g * bright, color.b * bright, 1f);
        }
        return color;
    }

    // 0: room left, 1: jewel storage full, 2: wood storage full, 3: both full
    public static int GetStorageMaxCheck()
    {
        // Capacity is the table base plus UpgradeVal per upgrade of the building stored under key
        // 5.
        int storage = DBLoader.extraValDts[0].StorageCnt;
        if (UserData._myBldgData.ContainsKey(5) && UserData._myBldgData[5]._upgradeCnt > 0)
        {
            storage += UserData._myBldgData[5]._upgradeCnt * (int)DBLoader.GetBldgData("bldg_storage").UpgradeVal;
        }

        // Bit flags: only jewels full gives 1, only wood 2, both 3.
        int check = 0;
        if (UserData._myJewel >= storage)
        {
            check += 1;
        }
        if (UserData._myWood >= storage)
        {
            check += 2;
        }
        return check;
    }

    public static int GetBoxStorageCnt()
    {
        // Base slots plus BoxUpCnt per purchased upgrade.
        return UserItemData._boxStorageCnt + UserItemData._boxStorageUpCnt * DBLoader.itemEtcDts[0].BoxUpCnt;
    }

    // "name (Type)" of Object.ToString() -> "name"
    public static string GetFileName(string path)
    {
        // "UI/sword (UnityEngine.Sprite)" loses the type suffix, then the folder, leaving "sword".
        string name = path;
        int typeIdx = name.LastIndexOf(" (", StringComparison.Ordinal);
        if (typeIdx >= 0)
        {
            name = name.Substring(0, typeIdx);
        }
        int slashIdx = name.LastIndexOf('/');
        if (slashIdx >= 0)
        {
            name = name.Substring(slashIdx + 1);
        }
        return name;
    }

    // First slot number no item of the list uses.
    public static int GetItemSlotNo(List<Item> itemList)
    {
        HashSet<int> used = new HashSet<int>();
        for (int i = 0; i < itemList.Count; i++)
        {
            used.Add(itemList[i]._slotIdx);
        }

        // Smallest non-negative free slot: used {0, 1, 3} gives 2; an empty list gives 0.
        int slot = 0;
        while (used.Contains(slot))
        {
            slot++;
        }
        return slot;
    }

    // Index picked with the list's values as weights.
    public static int GetRandomRange(List<float> rates)
    {
        float total = 0f;
        for (int i = 0; i < rates.Count; i++)
        {
            total += rates[i];
        }

        // Rates [1, 3]: total 4; pick 2.5 is not under 1, becomes 1.5, which is under 3, so index
        // 1. The last return covers a pick equal to the total, since Unity's float Range can
        // return its max.
        float pick = Random.Range(0f, total);
        for (int i = 0; i < rates.Count; i++)
        {
            if (pick < rates[i])
            {
                return i;
            }
            pick -= rates[i];
        }
        return rates.Count - 1;
    }

    // Min and max of an equipment's main stat for its grade.
    public static float[] GetItemEqStatRange(Item item)
    {
        GDEEquipmentData data = DBLoader.GetEquipmentData(item._iNo);
        eRating rating = item.GetRating();
        List<float> range;
        if (rating == eRating.Unique)
        {
            range = data.StatRangeUnique;
        }
        else
        {
            // Every grade above Magic other than Unique uses the Rare range; the result is a new
            // array.
            switch ((int)rating - (int)eRating.Normal)
            {
                case <= 0:
                    range = data.StatRangeNormal;
                    break;
                case 1:
                    range = data.StatRangeMagic;
                    break;
                default:
                    range = data.StatRangeRare;
                    break;
            }
        }
        return range.ToArray();
    }

    // The infinity-wave limit shown on the map for the difficulty reached (one per 50 stages cleared).
    public static int GetNextStageRimitIdx()
    {
        int cleared = 0;
        // Checks stages at indices 49, 99, 149 ..., the last of each block of 50.
        for (int i = 49; i < UserStageData._stageDataList.Count; i += 50)
        {
            if (UserStageData._stageDataList[i]._clear)
            {
                cleared++;
            }
        }

        List<int> rimitList = DBLoader.itemEtcDts[0].RimitList;
        // No block cleared still clamps to the first limit; two blocks give rimitList[1].
        return rimitList[Mathf.Clamp(cleared - 1, 0, rimitList.Count - 1)];
    }

    public static string GetSystemLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                return "KOR";
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                return "CHN";
            default:
                return "ENG";
        }
    }

    // Opens a mail to the support address; bRating when it comes from the rate-us popup.
    public static void SendMailEvent(bool bRating = false)
    {
        string subject = bRating ? "[Grow Tower] Rating" : "[Grow Tower] Question";
        string body = string.Format("UID : {0}\nNickname : {1}\nVersion : {2}\nOS : {3}\n\n",
            UserData._CaUId, UserData._nickName, DBLoader.gameVersionDts[0].GameVer, Application.platform);
        // Subject and body are escaped so spaces and line breaks survive in the mailto link.
        Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}",
            MAIL_ADDRESS, Uri.EscapeDataString(subject), Uri.EscapeDataString(body)));
    }
}
