/*
 * Swaps the material on a list of UI Graphics in a timed sequence and then stops the effect. The
 * first material is applied at once, and each later one after its paired delay. _operationIndex is
 * the cursor shared between StartAnimation and ChangeNextMaterial, which schedules itself again
 * until the list runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace YTGameEffects
{
    public class MaterialSwitcherAnimator : EffectAnimatorBase
    {
        [SerializeField] private List<Graphic> _targetGraphics;
        [SerializeField] private List<Material> _materials;
        [SerializeField] private List<float> _delays;

        private int _operationIndex;

        protected override void StartAnimation()
        {
            // Resetting the cursor makes a restarted effect begin again from the first material.
            _operationIndex = 0;

            // Delays pair with materials by index; the first delay is never read, because the
            // first material is applied without waiting.
            if (_materials.Count != _delays.Count)
            {
                LogWarning("delays count must == materials count");
                StopAnimation();
                return;
            }

            if (_materials.Count == 0)
            {
                LogWarning("No materials for applying");
                StopAnimation();
                return;
            }

            ChangeNextMaterial();
        }

        private void ChangeNextMaterial()
        {
            SwitchMaterial(_materials[_operationIndex]);
            _operationIndex++;

            if (_operationIndex >= _materials.Count)
            {
                StopAnimation();
            }
            else
            {
                // The delay belongs to the material about to be applied: with delays (0, 1, 2),
                // the second material comes 1 second after the first and the third 2 seconds after
                // that.
                var delay = _delays[_operationIndex];
                ExecuteAfterTime(delay, ChangeNextMaterial);
            }
        }

        private void SwitchMaterial(Material target)
        {
            foreach (var graphic in _targetGraphics)
            {
                graphic.material = target;
            }
        }
    }
}
