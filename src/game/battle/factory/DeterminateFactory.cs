/*
 * Exposes card background lookups as static delegates. While a component is enabled, its handlers
 * are added to GetBackgroundColor, GetBackgroundSprite and GetDeterminantInfoForCard, and they are
 * removed on disable. Each handler casts the int to DeterminantTypes and reads one field of the
 * catalog entry. A delegate is null when no instance is enabled, and with several enabled
 * instances a call returns the last added handler's result.
 */
using System;
using UnityEngine;

namespace game.battle.factory
{
    public class DeterminateFactory : MonoBehaviour
    {
        public static Func<int, Color32> GetBackgroundColor;
        public static Func<int, Sprite> GetBackgroundSprite;
        public static Func<int, CardDeterminantInfo> GetDeterminantInfoForCard;

        [SerializeField] private CardBackgroundsCatalog _catalog;

        private void OnEnable()
        {
            GetBackgroundColor += OnGetBackgroundColor;
            GetDeterminantInfoForCard += OnGetDeterminantInfo;
            GetBackgroundSprite += OnGetBackgroundSprite;
        }

        private void OnDisable()
        {
            GetBackgroundColor -= OnGetBackgroundColor;
            GetDeterminantInfoForCard -= OnGetDeterminantInfo;
            GetBackgroundSprite -= OnGetBackgroundSprite;
        }
        
        private CardDeterminantInfo OnGetDeterminantInfo(int determinantType)
        {
            return GetValue(determinantType).DeterminantInfo;
        }

        private Color32 OnGetBackgroundColor(int determinantType)
        {
            return GetValue(determinantType).BackColor;
        }

        private Sprite OnGetBackgroundSprite(int determinantType)
        {
            return GetValue(determinantType).BackSprite;
        }

        private CardBackgroundInfo GetValue(int determinantType)
        {
            // The int is cast to the enum with no range check.
            return _catalog.GetValue((DeterminantTypes)determinantType);
        }
    }
}
