/*
 * Supplies IncreaseValueEffect instances through the static GetIncreasingEffect delegate while
 * enabled. Each request adds a new component to this object and initializes it with the given
 * text. The delegate is null while no controller is enabled.
 */
using System;
using TMPro;
using UnityEngine;

namespace game.battle.ui.effects.textEffects
{
    public class TextEffectController : MonoBehaviour
    {
        public static Func<TextMeshProUGUI, IncreaseValueEffect> GetIncreasingEffect;

        private void OnEnable()
        {
            GetIncreasingEffect += OnGetIncreasingEffect;
        }

        private void OnDisable()
        {
            GetIncreasingEffect -= OnGetIncreasingEffect;
        }

        private IncreaseValueEffect OnGetIncreasingEffect(TextMeshProUGUI text)
        {
            IncreaseValueEffect effect = gameObject.AddComponent<IncreaseValueEffect>();
            effect.Initialize(text);

            return effect;
        }
    }
}
