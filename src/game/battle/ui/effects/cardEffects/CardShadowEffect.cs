/*
 * Shows a shadow for a card. Play moves the shadow view under the player's or opponent's table and
 * points it at the card. The effect never ends by itself; its callback is raised only by Stop.
 * DestroyEffect detaches the shadow from the card and puts it back under this object.
 */
using System;
using game.battle.ui.cards;
using game.utils;
using UnityEngine;

namespace game.battle.ui.effects.cardEffects
{
    public class CardShadowEffect : CardEffectBase
    {
        [SerializeField] private Transform _opponentTable = null;
        [SerializeField] private Transform _playerTable = null;
        [SerializeField] private CardShadowView _shadow = null;

        private Transform _targetTable;
        private Action _completeCallback;

        public override CardEffectType Type => CardEffectType.ShowShadow;
        
        public override void Play(Action callback = null)
        {
            _completeCallback = callback;

            // Passing true keeps the shadow's world placement while the parent changes.
            _shadow.transform.SetParent(_targetTable, true);
            _shadow.SetTarget(TargetCard);
            // Takes the card's x and y angles, with z zero.
            _shadow.transform.localRotation = Quaternion.Euler(TargetCard.transform.localEulerAngles.x,
                TargetCard.transform.localEulerAngles.y, 0);
        }

        public override void Stop()
        {
            ActionUtils.SafeRaise(_completeCallback);
            _completeCallback = null;
        }

        protected override void OnInitialize()
        {
            // A card view without a card model is treated as the opponent's.
            bool isPlayer = TargetCard.Card != null;
            _targetTable = isPlayer ? _playerTable : _opponentTable;
        }

        public override void DestroyEffect()
        {
            base.DestroyEffect();

            _shadow.SetTarget(null);
            // Once the shadow is back under this object, it is destroyed along with it when the
            // delayed destroy from the base class runs.
            _shadow.transform.SetParent(transform);
        }
    }
}
