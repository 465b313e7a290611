/*
 * Base class for bot steps. BotScript calls init with the environment, then onStart, then tick
 * until isComplete turns true, and finally onFinish. Subclasses signal success by setting
 * _complete and failure through onFail, which fails the whole environment.
 */
using System;
using com.quarevex;
using UnityEngine;

namespace botTester.steps.stepBase
{
	public class BotStep : VGObject
	{
		protected const int DEFAULT_STEP_TIMEOUT = 10000;
		protected bool _complete;
		protected BotEnvironment _environment;
        /// <summary>
        /// False by default, which makes tick return before the time check; a step must set this to
        /// true to be timed out.
        /// </summary>
        protected bool _canBeTimedOut;
		protected int _stepBeginTime = -1;
		protected int _maxStepTime = DEFAULT_STEP_TIMEOUT;

		public BotStep () : base()
		{
		}

		public void init(BotEnvironment environment)
		{
			_environment = environment;
		}

		public virtual void onStart()
		{
			_stepBeginTime = VGSystem.getTimer();
		}

		public virtual void onFinish()
		{

		}

		public virtual void onFail()
        {
            _environment.onFail();
        }

		public virtual bool isComplete()
		{
			return _complete;
		}


		//
		//*********************************
		// tick
		// check step time limit
		//*********************************
		public virtual void tick(){
            if (!_canBeTimedOut)
            {
                return;
            }
			// With a begin time of 1000 and the default limit of 10000, the step fails on the
			// first tick after the timer passes 11000.
			if(VGSystem.getTimer() - _stepBeginTime > _maxStepTime)
            {
                Debug.LogError("Step timedOut:" + getClassName() +", pId=" +  ((_environment.player  != null) ? _environment.player.id.ToString() : String.Empty));
                onFail();
            }
		}


		protected BotEnvironment environment
        {
            set
            {
                _environment = value;
            }

            get
            {
                return _environment;
            }
        }
	}
}
