// UIRootLoading states; each name + "State" is the coroutine NextState starts.
public enum eLoadingStatus
{
    None,
    Unload,
    GotoScene,
    Done
}
