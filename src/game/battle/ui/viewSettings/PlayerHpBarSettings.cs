/*
 * ScriptableObject asset holding the colours and timings for a player HP bar. It covers active and
 * inactive colours, colours for reduction and increase, for active and inactive sub-parts and for
 * text when the value rises or falls, plus a colour fade time and a flash time.
 */
using UnityEngine;

namespace game.battle.ui.viewSettings
{
    [CreateAssetMenu(fileName = "PlayerHpBarSettings", menuName = "Data/PlayerHpBarSettings")]
    public class PlayerHpBarSettings : ScriptableObject
    {
        /// <summary>
        /// No colour has an initializer, so a new asset starts with each one as fully transparent
        /// black until edited.
        /// </summary>
        [SerializeField] private Color _activeColor;
        [SerializeField] private Color _notActiveColor;

        [SerializeField] private Color _clrOfReduction;
        [SerializeField] private Color _clrOfIncrease;
        
        [SerializeField] private Color _clrOfActiveSubPart;
        [SerializeField] private Color _clrOfNotActiveSubPart;

        [SerializeField] private Color _clrOfTxtIncreasing;
        [SerializeField] private Color _clrOfTxtDecreasing;
        
        /// <summary>
        /// Both times default to 0 on a new asset.
        /// </summary>
        [SerializeField] private float _animColorFadeTime;
        [SerializeField] private float _flashAnimTime;
        public Color ActiveColor => _activeColor;

        public Color NotActiveColor => _notActiveColor;

        public Color ClrOfReduction => _clrOfReduction;

        public Color ClrOfIncrease => _clrOfIncrease;

        public Color ClrOfActiveSubPart => _clrOfActiveSubPart;

        public Color ClrOfNotActiveSubPart => _clrOfNotActiveSubPart;

        public float AnimColorFadeTime => _animColorFadeTime;

        public Color ClrOfTxtIncreasing => _clrOfTxtIncreasing;

        public Color ClrOfTxtDecreasing => _clrOfTxtDecreasing;

        public float FlashAnimTime => _flashAnimTime;
    }
}
