// Stands in for the maker's DorteRia SDK (plain stand-in): the cross-promo logs what it is asked to play;
// the family-policy info answers a grown-up user outside the GDPR area with ad rating "G".
using UnityEngine;

namespace DorteRia
{
    public class CrossPromo : MonoBehaviour
    {
        public void SetPromoInfo(string gameName, string videoUrl, string clickUrl)
        {
        }

        public void Play(string gameName, bool b)
        {
            Debug.Log("Cross promo: " + gameName);
        }
    }

    public class FamilyPolicyInfo
    {
        private static FamilyPolicyInfo _instance;

        public static FamilyPolicyInfo Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FamilyPolicyInfo();
                }
                return _instance;
            }
        }

        public bool IsCOPPAUser { get; set; } = false;
        public bool IsGDPRUser { get; set; } = false;
        public string UserAdRating { get; set; } = "G";
    }
}
