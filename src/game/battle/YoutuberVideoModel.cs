/*
 * Serializable model element typed on int and VideoClip, with no members beyond its generic base.
 */
using System;
using core.common;
using UnityEngine.Video;
using UnityEngine;

namespace game.battle
{
    [Serializable]
    public class YoutuberVideoModel : ScriptableModelElementBase<int, VideoClip>
    {
    }
}
