// Names are the CONWp coroutines.
public enum eWpState
{
    None,
    RunIntoScreen,
    MoveToSky,
    StayInSky,
    MoveToGauge
}
