// MGBg wave-transition states; each name is the coroutine NextState starts.
public enum eStageStatus
{
    None,
    FadeOut,
    ChangeBg,
    FadeIn,
    Done
}
