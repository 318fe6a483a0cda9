/*
 * Holds a team, hero kind and cooldown time; both the constructor and init reset them to None,
 * None and zero.
 */
using UnityEngine;

    public class HeroCoolDown
    {
        public eTeam _team;
        public ePrefabs _heroKind;
        public float _coolTime;

        public HeroCoolDown()
        {
            init();
        }

        public void init()
        {
            _team = eTeam.None;
            _heroKind = ePrefabs.None;
            _coolTime = 0.0f;
        }
    }
