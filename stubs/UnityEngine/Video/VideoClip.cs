// Stand-in for Unity's video (UnityEngine.Video): plain, the clip asset type only; nothing plays or is drawn.
namespace UnityEngine.Video
{
    public sealed class VideoClip : Object
    {
    }
}
