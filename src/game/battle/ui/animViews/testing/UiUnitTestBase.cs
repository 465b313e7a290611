/*
 * Base for timed UI tests. When _isNeedStartStepCheck is set, Start calls AddAllSteps, and every
 * AddStep at once starts a coroutine that waits until that step's cumulative time and then runs
 * it. A counter of pending steps triggers OnAllStepsCompleted after the last one runs.
 */
using System;
using System.Collections;
using UnityEngine;

namespace game.battle.ui.animViews.testing
{
	public abstract class UiUnitTestBase : UIElementBase
	{
		[SerializeField] protected bool _isNeedStartStepCheck;
		
		/// <summary>
		/// Start time for the next step: it begins at 0.1 seconds and grows by the duration of each
		/// step added.
		/// </summary>
		private float _currentDelay = 0.1f;
		private int stepCount;

		protected abstract void AddAllSteps();

		protected virtual void Start()
		{
			if (_isNeedStartStepCheck)
			{
				AddAllSteps();
			}
		}

		protected void AddStep(Action step, float duration)
		{
			if (stepCount == 0)
			{
				Debug.Log($"Starting test for {GetType()}");
			}
			
			stepCount++;
			// The coroutine starts now, so the steps overlap in time and are ordered only by their
			// delays.
			StartCoroutine(WaitAndComplete(step, _currentDelay));
			_currentDelay += duration;
		}

		IEnumerator WaitAndComplete(Action action, float delay)
		{
			yield return new WaitForSeconds(delay);
			// The count drops before the action runs, so the completion check sees zero only after
			// the last step has run.
			stepCount--;
			action.Invoke();
			if (stepCount == 0)
			{
				OnAllStepsCompleted();
			}
		}

		protected virtual void OnAllStepsCompleted()
		{
			// By default the result is always true.
			TestingCompleted(true);
		}
		protected void TestingCompleted(bool result)
		{
			Debug.Log($"{GetType()} competed with result {result}");
		}
	}
}
