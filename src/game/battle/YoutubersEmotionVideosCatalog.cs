/*
 * List model of YoutuberVideoModel elements typed on int and VideoClip, adding no members.
 */
using core.common;
using UnityEngine.Video;

namespace game.battle
{
    public class YoutubersEmotionVideosCatalog : ScriptableListModelBase<YoutuberVideoModel, int, VideoClip>
    {
    }
    
}
