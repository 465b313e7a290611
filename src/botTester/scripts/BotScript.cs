/*
 * Runs a queue of bot steps one at a time for a single environment. Each tick advances the current
 * step; once it reports completion, onFinish runs and the finish time is recorded. The next step
 * is dequeued, given the environment and started only after more than _stepsExecutionDelay
 * milliseconds have passed.
 */
using System;
using System.Collections.Generic;
using botTester.steps.stepBase;
using botTester.steps;
using com.quarevex;

namespace botTester.scripts
{
	public class BotScript
	{
		BotEnvironment _environment;
		Queue<BotStep> _steps = new Queue<BotStep>();
		BotStep _currentStep;				// for blocking queue...
		int _lastStepFinishTime = -1;
		protected int _stepsExecutionDelay;

		public BotScript ()
		{
		}

		public BotEnvironment Environment
		{
			set{ _environment = value; }
			get{ return _environment; }
		}

		public void put(BotSteps step)
		{
			put(BotStepsFactory.getStep(step));
		}

		private void put(BotStep step)
		{
			_steps.Enqueue(step);
		}

		//
		//*********************************
		// tick
		//*********************************
		public void tick()
		{
			if(_currentStep != null)
			{			
				_currentStep.tick();
				if(_currentStep.isComplete())
				{
					_currentStep.onFinish();
                    _lastStepFinishTime = VGSystem.getTimer();
                    _currentStep = null;
				}
			}
			startNextIfTimeHasCome();
		}

		private void startNextIfTimeHasCome()
		{
			// With the default delay of 0 and an initial finish time of -1, the first step starts
			// once the timer reads 0 or more. With a delay of 500 and a step finished at 10000,
			// the next starts on the first tick after 10500.
			if(_currentStep == null && _steps.Count > 0 &&  
			   VGSystem.getTimer() - _lastStepFinishTime > _stepsExecutionDelay)
			{
				_currentStep = _steps.Dequeue();
				_currentStep.init(_environment);
				_currentStep.onStart();
			}
		}

		public void clear()
		{
			_steps.Clear();
			// Drops the current step without calling its onFinish.
			_currentStep = null;
		}

		public bool isComplete()
		{
			return _steps.Count == 0 && _currentStep == null;
		}



	}
}
