/*
 * While enabled, the component adds its handler to the static GetIconSprite delegate, so any
 * caller can get an icon sprite by id from the catalog. Disabling removes the handler, which
 * leaves the delegate null when no other instance is enabled.
 */
using System;
using UnityEngine;

namespace game.battle.factory
{
    public class YoutuberInfoFactory : MonoBehaviour
    {
        public static Func<int, Sprite> GetIconSprite;

        [SerializeField]
        private YoutubersCatalog _catalog;

        private void OnEnable()
        {
            GetIconSprite += OnGetIconSprite;
        }

        private void OnDisable()
        {
            GetIconSprite -= OnGetIconSprite;
        }

        private Sprite OnGetIconSprite(int youtuberId)
        {
            return _catalog.GetValue(youtuberId);
        }
    }
}
