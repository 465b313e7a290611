/*
 * Drives a material through a sequence of float-property steps, each described by a
 * ShaderAnimValueInfo. StartAnimation writes the optional starting values first. It then schedules
 * every step's tweens at once, with delays that add up, and a single stop at the sum of all delays
 * and durations. StopAnimation runs whether that stop comes due or is called early. It writes
 * every step's valid target values straight to the material, so it is left at those values.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using YTGame_Effects.Scripts.Effects.Utils;

namespace YTGameEffects
{
    public class ShaderValuesAnimator : EffectAnimatorBase
    {
        [SerializeField] private Material _material;
        [SerializeField] private List<ShaderAnimValueInfo> _animations;
        [SerializeField] private List<float> _startingValues;
        [SerializeField] private List<string> _startingProperties;

        public Material TargetMaterial => _material;

        protected override void StartAnimation()
        {
            _material.DOKill(_material);
            // Starting values go in before any tween is built, because each tween takes its start
            // from the property's current value through the getter in AnimChangeFloatValue.
            SetStartingValues();
            
            StartAnimations();
        }

        public override void StopAnimation()
        {
            base.StopAnimation();
            _material.DOKill(_material);
            ForceSetEndValues();
        }

        private void StartAnimations()
        {
            var totalDelay = 0f;

            foreach (var animation in _animations)
            {
                // Each step starts after the steps before it and its own LocalDelay. Steps (0, 0.5)
                // and (0.2, 0.3) get delays 0 and 0.7, and the stop fires at 1.0.
                totalDelay += animation.LocalDelay + animation.AnimTime;
                PlayShaderValueAnim(animation, totalDelay - animation.AnimTime);
            }

            ExecuteAfterTime(totalDelay, StopAnimation);
        }

        private void SetStartingValues()
        {
            for (var i = 0; i < _startingProperties.Count; i++)
            {
                var property = _startingProperties[i];
                    
                // Names the shader lacks, or names with no value at the same index, are skipped
                // with a warning; extra values beyond the name count are ignored.
                if (!_material.CheckCorrectData(_startingProperties, _startingValues, i))
                {
                    continue;
                }
                
                _material.SetFloat(property, _startingValues[i]);
            }
        }

        private void ForceSetEndValues()
        {
            foreach (var animation in _animations)
            {
                // The loop ends at the shorter list, so names or values without a partner are left
                // out.
                for (var i = 0; i < animation.PropertyNames.Count && i < animation.TargetValues.Count; i++)
                {
                    if (!_material.CheckCorrectData(animation.PropertyNames, animation.TargetValues, i))
                    {
                        continue;
                    }

                    var value = animation.TargetValues[i];
                    var property = animation.PropertyNames[i];
                    
                    // Steps run in list order, so when several steps set the same property, the
                    // last step's value is the one that remains.
                    _material.SetFloat(property, value);
                }
            }
        }

        private void PlayShaderValueAnim(ShaderAnimValueInfo animInfo, float delay)
        {
            // All properties in one step share the same delay, duration and ease.
            for (var i = 0; i < animInfo.PropertyNames.Count && i < animInfo.TargetValues.Count; i++)
            {
                if (!_material.CheckCorrectData(animInfo.PropertyNames, animInfo.TargetValues, i))
                {
                    continue;
                }

                var value = animInfo.TargetValues[i];
                var property = animInfo.PropertyNames[i];
                
                _material.AnimChangeFloatValue(value, property, animInfo.AnimTime, delay, animInfo.EaseType);
            }
        }
    }
}
