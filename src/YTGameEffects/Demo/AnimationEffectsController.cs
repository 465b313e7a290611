/*
 * Plays every EffectAnimatorBase found beneath this object, either one after another or all at
 * once, after an optional start delay. Awake gathers the child animators, and StartAnimation waits
 * _startDelay before picking a mode. In sequential mode, each child's completion callback advances
 * _currentAnimIndex and starts the next child. After the last child, the controller stops itself
 * and fires its own callback. Inspector flags let play and stop be triggered by hand from Update.
 */
using UnityEngine;
using YTGameEffects;
using System.Collections.Generic;

namespace YTGameEffects.Demo
{
	/// <summary>
	/// Конроллер запуска множества эффектов. Все эффекты должны быть "дочерними" для текущего объекта.
	/// </summary>
	public class AnimationEffectsController : EffectAnimatorBase
	{
		[Space(10.0f)]
		[Header("Use this controller as root for target effects")]
		[Space(10.0f)]
		[SerializeField]
		private bool _triggerForPlay;

		[SerializeField]
		private bool _triggerForBreak;

		[SerializeField]
		private bool _parallelExecuting;

		[SerializeField]
		private float _startDelay;

		private List<EffectAnimatorBase> _animations = new List<EffectAnimatorBase>();
		private int _currentAnimIndex;

		private void Awake()
		{
			// GetComponentsInChildren also returns components on this same GameObject, so the
			// controller is removed here to keep it from playing itself.
			GetComponentsInChildren<EffectAnimatorBase>(_animations);

			if (_animations.Contains(this))
			{
				_animations.Remove(this);
			}
		}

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
			_currentAnimIndex = 0;
			ExecuteAfterTime(_startDelay, () =>
			{
				if (_parallelExecuting)
				{
					PlayAllAnimEffects();
				}
				else
				{
					PlayNextAnimEffect();
				}
			});
		}

		public override void StopAnimation()
		{
			foreach (var anim in _animations)
			{
				if (anim.IsPlaying)
				{
					anim.StopAnimation();
				}
			}

			base.StopAnimation();
		}

		private void PlayAllAnimEffects()
		{
			// Setting the index to Count means the one callback from the last child pushes it to
			// Count+1 in OnAnimationCallback, which then stops the controller and halts any
			// children still playing.
			_currentAnimIndex = _animations.Count;
			foreach (var anim in _animations)
			{
				if (_animations.IndexOf(anim) == _animations.Count - 1)
				{
					anim.PlayAnimation(OnAnimationCallback);
				}
				else
				{
					anim.PlayAnimation();
				}
			}
		}

		//последовательное проигрывание
		private void PlayNextAnimEffect()
		{
			_animations[_currentAnimIndex].PlayAnimation(OnAnimationCallback);
		}

		private void OnAnimationCallback()
		{
			_currentAnimIndex++;
			if (_currentAnimIndex >= _animations.Count)
			{
				StopAnimation();
			}
			else
			{
				PlayNextAnimEffect();
			}
		}
	}
}
