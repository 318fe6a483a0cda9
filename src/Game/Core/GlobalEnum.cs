// Worker kind <-> worker hut upgrade key of the town.
public static class GlobalEnum
{
    public static eWorkerType ReplaceWorkerType(string name)
    {
        // Matching is exact and case-sensitive. Any other key, null included, falls to default and
        // yields eWorkerType.None.
        switch (name)
        {
            case "bldg_workerhut_01":
                return eWorkerType.GoldWorker;
            case "bldg_workerhut_02":
                return eWorkerType.WoodWorker;
            case "bldg_workerhut_03":
                return eWorkerType.JewelWorker;
            default:
                return eWorkerType.None;
        }
    }

    /// <summary>
    /// This is the inverse of ReplaceWorkerType for the three hut kinds, so a round trip returns
    /// the same value. None and any other type give string.Empty, which maps back to None.
    /// </summary>
    public static string ReplaceWorkerString(eWorkerType type)
    {
        switch (type)
        {
            case eWorkerType.GoldWorker:
                return "bldg_workerhut_01";
            case eWorkerType.WoodWorker:
                return "bldg_workerhut_02";
            case eWorkerType.JewelWorker:
                return "bldg_workerhut_03";
            default:
                return string.Empty;
        }
    }
}
