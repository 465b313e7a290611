/*
 * Extension helpers shared by the effect animators. Two of them build DOTween tweens that read and
 * write a named material property through getter and setter lambdas. They return the tween so
 * callers can add loops or other settings. Three others check a property name and a value index
 * before use, logging a Unity warning when a check fails.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace YTGame_Effects.Scripts.Effects.Utils
{
    public static class EffectsUtil
    {
        public static Tween AnimChangeColorValue(this Material target, Color value, string propertyName,
            float animTime, float delay, Ease easeType)
        {
            // DOTween takes the start value from the getter, so callers write the property before
            // the tween starts to set where it begins.
            var tween = DOTween.To(() => target.GetColor(propertyName), x => target.SetColor(propertyName, x),
                value, animTime);
            tween.SetDelay(delay);
            tween.SetEase(easeType);

            return tween;
        }

        public static Tween AnimChangeFloatValue(this Material target, float targetValue, string propertyName,
            float animTime, float delay, Ease easeType)
        {
            var tween = DOTween.To(() => target.GetFloat(propertyName), x => target.SetFloat(propertyName, x),
                targetValue, animTime);
            tween.SetDelay(delay);
            tween.SetEase(easeType);

            return tween;
        }

        public static bool CheckCorrectData(this Material material, List<string> propertyNames, List<float> values, int currentPropertyIndex)
        {
            // currentPropertyIndex must lie within propertyNames. The check short-circuits, so a
            // missing property skips the value check and its warning.
            return material.CheckCorrectProperty(propertyNames[currentPropertyIndex]) &&
                   material.CheckCorrectTargetValues(values, currentPropertyIndex);
        }

        public static bool CheckCorrectTargetValues(this Material material, List<float> values, int currentPropertyIndex)
        {
            // Index 2 passes only when values holds at least 3 entries.
            if (values.Count > currentPropertyIndex)
            {
                return true;
            }
                        
            Debug.LogWarning($"No target values for index {currentPropertyIndex}");
            return false;
        }
        
        public static bool CheckCorrectProperty(this Material material, string property)
        {
            if (!material.HasProperty(property))
            {
                Debug.LogWarning($"Cannot find property {property} in {material.name} material");
                return false;
            }

            return true;
        }
    }
}
