// Index into rewardDts[0].ExpVal: talent exp per wave = Param1 * wave^2 - Param2 * wave + Intercept
public enum ExpCurve
{
    Param1,
    Param2,
    Intercept
}
