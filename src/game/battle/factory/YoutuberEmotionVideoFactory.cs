/*
 * Serves video clips from a catalog through a static delegate, so callers need no reference to
 * this component. The handler is attached only while the component is enabled. With several
 * subscribers, an invocation returns the last-added handler's result.
 */
using System;
using UnityEngine;
using UnityEngine.Video;

namespace game.battle.factory
{
    public class YoutuberEmotionVideoFactory : MonoBehaviour
    {
        [SerializeField]
        private YoutubersEmotionVideosCatalog _catalog;

        public static Func<int, VideoClip> GetVideoClip;

        private void OnEnable()
        {
            GetVideoClip += OnGetVideoClip;
        }

        private void OnDisable()
        {
            GetVideoClip -= OnGetVideoClip;
        }

        private VideoClip OnGetVideoClip(int videoType)
        {
            return _catalog.GetValue(videoType);
        }
    }
}
