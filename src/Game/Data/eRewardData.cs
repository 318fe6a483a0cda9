// Index into rewardDts[0].UpgradeVal: level-up and enhance cost curve values
public enum eRewardData
{
    Upg_first,
    Upg_last,
    Ehn_first,
    Ehn_last
}
