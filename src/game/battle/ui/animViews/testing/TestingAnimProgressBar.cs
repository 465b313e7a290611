/*
 * Test harness for a child IAnimProgressBar. It sets a value from the inspector every frame, or it
 * runs four timed animated steps when step checking is on. With the base delays, the values 1, 4,
 * 0 and -2 are applied at 0.1, 1.1, 2.1 and 3.1 seconds.
 */
using System;
using game.battle.ui.animViews.testing;
using UnityEngine;

namespace game.battle.ui.animViews.testing
{
	public class TestingAnimProgressBar: UiUnitTestBase
	{
		
		/// <summary>
		/// The range goes up to 12, above the default maximum of 10, so values past the maximum can
		/// be tried.
		/// </summary>
		[SerializeField, Range(0,12)] private int _targetValue;
		[SerializeField] private int _maxValue = 10;

		private IAnimProgressBar _target;

		private void Awake()
		{
			_target = GetComponentInChildren<IAnimProgressBar>();
			// The bar is initialised with _maxValue as both arguments.
			_target.Initialize(_maxValue,_maxValue);
		}

		protected override void AddAllSteps()
		{
			AddStep(() => ChangeValue(1), 1);
			AddStep(() => ChangeValue(4), 1);
			AddStep(() => ChangeValue(0), 1);
			// A negative value checks how the bar handles values below zero.
			AddStep(() => ChangeValue(-2), 1);
		}

		private void ChangeValue(int i, bool withAnim = true)
		{
			_target.SetTargetValue(i, withAnim);
		}

		void Update()
		{
			// Pushes the inspector value every frame, unless the timed steps run.
			if (!_isNeedStartStepCheck)
				ChangeValue(_targetValue);
		}
	}
}
