/*
 * Plays a particle system after _delay and stops it _animTime later. StartAnimation schedules both
 * calls up front: with a delay of 1 and a time of 2, play comes at 1 and stop at 3.
 */
using UnityEngine;

namespace YTGameEffects
{
    public class ParticleEffectAnimator : EffectAnimatorBase
    {
        [SerializeField] private ParticleSystem _particle;
        [SerializeField] private float _animTime;
        [SerializeField] private float _delay;

        protected override void StartAnimation()
        {
            ExecuteAfterTime(_delay, PlayEffect);
            ExecuteAfterTime(_delay + _animTime, StopAnimation);
        }
        
        public override void StopAnimation()
        {
            base.StopAnimation();
            _particle.Stop();
        }

        private void PlayEffect()
        {
            _particle.Play();
        }
    }
}
