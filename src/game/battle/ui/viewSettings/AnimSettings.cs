/*
 * ScriptableObject asset, created from the Data menu, that holds an animation delay, a duration
 * and a DOTween ease. Subclasses extend it with their own view settings.
 */
using DG.Tweening;
using UnityEngine;

namespace game.battle.ui.viewSettings
{
    [CreateAssetMenu(fileName = "AnimSettings", menuName = "Data/AnimSettings")]
    public class AnimSettings : ScriptableObject
    {
        [SerializeField] private float _animDelay;
        [SerializeField] private float _animTime = 1f;
        [SerializeField] private Ease _easeType = Ease.OutExpo;

        public float AnimTime => _animTime;

        public float AnimDelay => _animDelay;

        public Ease EaseType => _easeType;
    }
}
