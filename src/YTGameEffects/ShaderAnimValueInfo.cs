/*
 * Holds one step for ShaderValuesAnimator: property names paired by index with target values, plus
 * the step's own delay, duration and easing.
 */
using System.Collections.Generic;
using DG.Tweening;

namespace YTGameEffects
{
    [System.Serializable]
    public class ShaderAnimValueInfo
    {
        public float LocalDelay;
        public List<string> PropertyNames = new List<string>();
        public List<float> TargetValues = new List<float>();
        public float AnimTime = 0.5f;
        public Ease EaseType = Ease.OutExpo;
    }
}
