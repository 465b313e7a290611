/*
 * Serializable model element typed on int and Sprite, with no members beyond its generic base.
 */
using System;
using core.common;
using UnityEngine;
using UnityEngine.Video;

namespace game.battle
{
    [Serializable]
    public class YoutuberModel : ScriptableModelElementBase<int, Sprite>
    {

    }
}
