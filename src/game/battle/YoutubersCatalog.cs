/*
 * List model of YoutuberModel elements typed on int and Sprite, adding no members.
 */
using core.common;
using UnityEngine;
using UnityEngine.Video;

namespace game.battle
{
    public class YoutubersCatalog : ScriptableListModelBase<YoutuberModel, int, Sprite>
    {
    }
}
