/*
 * A card view flipped by its button: a click starts a one-second turn around the local Y axis and
 * raises RotateComplete with the card when the tween ends.
 */
using System;
using DG.Tweening;
using game.battle.ui.cards;
using UnityEngine;
using UnityEngine.UI;

namespace game.OpenPacks
{
    public sealed class OpenPackCard : CardViewBase
    {
        public event Action<OpenPackCard> RotateComplete;
        [SerializeField]
        private Button _rotateCardButton;
        protected override void OnEnable()
        {
            base.OnEnable();
            UIUtil.AddListener(_rotateCardButton, RotateCard);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            UIUtil.RemoveListener(_rotateCardButton, RotateCard);
        }
        private void RotateCard()
        {
            // The listener is removed before the tween, so further clicks cannot start another
            // turn; OnEnable adds it back when the card is re-enabled.
            UIUtil.RemoveListener(_rotateCardButton, RotateCard);
            transform.DORotate(new Vector3(0, transform.rotation.y + 180, 0), 1, RotateMode.LocalAxisAdd).OnComplete(() =>
            {
                if (RotateComplete != null)
                {
                    RotateComplete(this);
                }
            });
        }
    }
}
