/*
 * Plays a card's disappearance into the deck. Play stops the card's shadow, gives the card's
 * images the target material, blanks its texts, fades its icon over 0.8 seconds and runs the
 * animator. When the animation ends, it raises the callback and deactivates the card. Stop raises
 * the callback early without halting the animation, and the completion handler then finds it
 * cleared. Initialize, which calls OnInitialize, must run before Play so the graphics are
 * collected.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using game.utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using YTGameEffects.Demo;

namespace game.battle.ui.effects.cardEffects
{
    public class CardDisappearanceInDeckEffect : CardEffectBase
    {
        [SerializeField] private Material _targetMaterial = null;
        [SerializeField] private AnimationEffectsController _animator = null;
        
        private List<Image> _targetGraphics;
        private List<TextMeshProUGUI> _targetTxts;
        private Action _completeCallback;

        public override CardEffectType Type => CardEffectType.DisappearInDeck;

        protected override void OnInitialize()
        {
            _targetGraphics = new List<Image>();
            _targetTxts = new List<TextMeshProUGUI>();

            // The list overloads fill the given lists with the active Images and texts under the
            // card.
            TargetCard.GetComponentsInChildren(_targetGraphics);
            TargetCard.GetComponentsInChildren(_targetTxts);

            // The icon is kept out of the material swap because the color tween below fades it
            // instead.
            _targetGraphics.Remove(TargetCard.YoutuberIcon);
        }

        public override void Play(Action callback = null)
        {
            _completeCallback = callback;

            TargetCard.StopEffect(CardEffectType.ShowShadow);
            ApplyMaterial(_targetMaterial);

            foreach (TextMeshProUGUI txt in _targetTxts)
            {
                txt.SetText(string.Empty);
            }

            // Tweens to transparent black, linearly over 0.8 seconds.
            TargetCard.YoutuberIcon.DOColor(new Color(0, 0, 0, 0), 0.8f).SetEase(Ease.Linear);

            _animator.PlayAnimation(() =>
            {
                // Raised once: after a Stop it is already cleared.
                ActionUtils.SafeRaise(_completeCallback);
                _completeCallback = null;
                // By now the card's object may have been destroyed, which Unity reports as null.
                if (TargetCard != null)
                {
                    TargetCard.gameObject.SetActive(false);
                }
            });
        }

        public override void Stop()
        {
            ActionUtils.SafeRaise(_completeCallback);
            _completeCallback = null;
        }

        private void ApplyMaterial(Material material)
        {
            foreach (Image graphic in _targetGraphics)
            {
                // Images carrying a Mask keep their material.
                if (graphic.GetComponent<Mask>() == null)
                {
                    graphic.material = material;
                }
            }
        }
    }
}
