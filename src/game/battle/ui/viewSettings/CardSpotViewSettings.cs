/*
 * Animation settings asset for a card spot. It adds colours for showing, hiding, damage and
 * healing to the inherited delay, time and ease, plus a damage animation time and a showing
 * duration.
 */
using UnityEngine;

namespace game.battle.ui.viewSettings
{
    [CreateAssetMenu(fileName = "CardSpotViewSettings", menuName = "Data/CardSpotViewSettings")]
    public class CardSpotViewSettings : AnimSettings
    {
        [SerializeField] private Color _showingColor;
        [SerializeField] private Color _hidingColor;
        [SerializeField] private Color _damageColor;
        [SerializeField] private Color _healingColor;

        /// <summary>
        /// Unlike the inherited AnimTime, these two times have no initializer, so they read 0 until
        /// set in the asset.
        /// </summary>
        [SerializeField] private float _damageAnimTime;
        [SerializeField] private float _showingDuration;
        
        public Color ShowingColor => _showingColor;

        public Color HidingColor => _hidingColor;

        public Color DamageColor => _damageColor;
        public Color HealingColor => _healingColor;

        public float ShowingDuration => _showingDuration;
        public float DamageAnimTime => _damageAnimTime;
    }
}
