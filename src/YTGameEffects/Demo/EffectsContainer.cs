/*
 * Plays one child animator, picked by the serialized _currentAnimIndex, and finishes when that
 * child finishes. Starting first stops any child still playing. The child's completion is wired to
 * this container's StopAnimation, so both end together.
 */
using System.Collections.Generic;
using UnityEngine;

namespace YTGameEffects.Demo
{
	public class EffectsContainer : EffectAnimatorBase
	{
		[SerializeField]
		private bool _triggerForPlay;

		[SerializeField]
		private bool _triggerForBreak;

		[SerializeField]
		private List<EffectAnimatorBase> _animations = new List<EffectAnimatorBase>();

		[SerializeField]
		private int _currentAnimIndex;

		private void Update()
		{
			if (_triggerForPlay)
			{
				_triggerForPlay = false;
				StartAnimation();
			}

			if (_triggerForBreak)
			{
				_triggerForBreak = false;
				StopAnimation();
			}
		}

		protected override void StartAnimation()
		{
			StopChildsAnimations();

			// The index is never advanced in this class; it only selects which serialized entry
			// plays.
			_animations[_currentAnimIndex].PlayAnimation(StopAnimation);
		}

		public override void StopAnimation()
		{
			// A child's stop forwards into this stop, so base.StopAnimation finds the container
			// stopped and does not fire its callback again.
			StopChildsAnimations();
			base.StopAnimation();
		}


		private void StopChildsAnimations()
		{
			foreach (var anim in _animations)
			{
				if (anim.IsPlaying)
				{
					anim.StopAnimation();
				}
			}
		}
	}
}
