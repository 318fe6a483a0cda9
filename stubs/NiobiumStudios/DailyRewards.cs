// Stands in for the Niobium Studios Daily Rewards plugin (plain stand-in). Nothing in the game supplies the timed rewards list
// (the plugin's prefab would), so TimedRewards starts with a small fixed list; a prefab placeholder's "rewards" field replaces it.
// The prize is claimed through the plugin's own interface, which is not part of the game: onClaimPrize fires from ClaimPrize
// once the timer has run out (4 hours after the last claim, kept in PlayerPrefs); a claim before that gets nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NiobiumStudios
{
    [Serializable]
    public class Reward
    {
        public int reward;
    }

    public class DailyRewardsCore<T> : MonoBehaviour where T : DailyRewardsCore<T>
    {
        private static T _instance;

        public List<Reward> rewards = new List<Reward>();

        // The scene's instance, made on first use when the scene has none.
        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        _instance = go.AddComponent<T>();
                    }
                }
                return _instance;
            }
        }

        public Reward GetReward(int day)
        {
            return rewards[day];
        }
    }

    public class TimedRewards : DailyRewardsCore<TimedRewards>
    {
        public static event Action<int> onClaimPrize;

        public TimedRewards()
        {
            rewards = new List<Reward>
            {
                new Reward { reward = 10 },
                new Reward { reward = 20 },
                new Reward { reward = 30 }
            };
        }

        const string CLAIM_KEY = "TimedRewardsClaimTime";
        const long WAIT_SECONDS = 4 * 3600;

        public void ClaimPrize(int index)
        {
            long now = Time.DeviceUnixTime;
            string last = PlayerPrefs.GetString(CLAIM_KEY, "");
            if (last.Length > 0 && now - long.Parse(last) < WAIT_SECONDS)
            {
                Debug.Log("TimedRewards: the next prize is not ready yet");
                return;
            }
            PlayerPrefs.SetString(CLAIM_KEY, now.ToString());
            onClaimPrize?.Invoke(index);
        }
    }
}
