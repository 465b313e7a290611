/*
 * Spawns card effects on request from static CardViewBase events. Each play request instantiates a
 * new copy of the effect mapped to the type, initializes it for the card, tracks it while it runs,
 * and destroys it when its completion callback fires. A stop request finds the running effect by
 * card and type and calls its Stop. Both shown effects raise their completion callback from Stop,
 * which leads to removal. The controller subscribes only while enabled, so requests made while it
 * is disabled are missed.
 */
using System;
using System.Collections.Generic;
using game.battle.ui.cards;
using game.utils;
using UnityEngine;

namespace game.battle.ui.effects.cardEffects
{
    public class CardsEffectController : MonoBehaviour
    {
        [SerializeField] private CardDisappearanceInDeckEffect _cardDisappearEffect;
        [SerializeField] private CardShadowEffect _cardShadowEffect;

        private Dictionary<CardEffectType, CardEffectBase> _mapEffects;
        private List<CardEffectBase> _currentEffects;

        private void Awake()
        {
            // One effect per type. Types missing from this map are logged and ignored.
            _mapEffects = new Dictionary<CardEffectType, CardEffectBase>
            {
                {CardEffectType.DisappearInDeck, _cardDisappearEffect},
                {CardEffectType.ShowShadow, _cardShadowEffect}
            };
            _currentEffects = new List<CardEffectBase>();
        }

        private void OnEnable()
        {
            CardViewBase.NeedPlayEffect += PlayEffect;
            CardViewBase.NeedStopEffect += StopEffect;
        }

        private void OnDisable()
        {
            CardViewBase.NeedPlayEffect -= PlayEffect;
            CardViewBase.NeedStopEffect -= StopEffect;
        }
        
        private void PlayEffect(CardViewBase card, CardEffectType effectType, Action onFinishEvent = null)
        {
            CardEffectBase targetEffect = GetEffect(effectType);

            if (targetEffect == null)
            {
                return;
            }

            // Initialize runs before Play, as CardEffectBase requires.
            targetEffect.Initialize(card);
            // The effect is tracked before Play, so a completion that fires during Play still
            // finds it and removes it.
            _currentEffects.Add(targetEffect);
            targetEffect.Play(() =>
            {
                if (onFinishEvent != null)
                {
                    ActionUtils.SafeRaise(onFinishEvent);
                }
                // The caller's callback runs first, then the effect is untracked and destroyed.
                RemoveEffect(targetEffect);
            });
        }

        private void StopEffect(CardViewBase card, CardEffectType effectType)
        {
            // Find returns the first match, so if one card runs two effects of the same type, only
            // the one started first is stopped.
            CardEffectBase targetEffect = _currentEffects.Find(effect => effect.TargetCard == card && 
                                                                         effect.Type == effectType);

            if (targetEffect == null)
            {
                return;
            }
            
            targetEffect.Stop();
        }
        
        private CardEffectBase GetEffect(CardEffectType effectType)
        {
            CardEffectBase currentEffect = null;
            if (_mapEffects.ContainsKey(effectType) == false)
            {
                Debug.LogWarning($"Cannot find card effect for {effectType}");
                return currentEffect;
            }

            // Each call creates a new copy under this transform; the serialized effect itself is
            // never played.
            currentEffect = Instantiate(_mapEffects[effectType], transform);

            return currentEffect;
        }

        private void RemoveEffect(CardEffectBase effect)
        {
            // Untracked before DestroyEffect, so a later stop request cannot find it.
            _currentEffects.Remove(effect);
            effect.DestroyEffect();
        }
    }
}
