using com.quarevex;
using com.quarevex.rendering;
using com.galmetia.app.client;

namespace com.galmetia.app.common
{
	/// <summary>
	/// Drives every registered tickable and the renderer. In stabilized mode it runs logic at a
	/// fixed 60 Hz, independent of the frame rate.
	/// </summary>
	public class TickController : VGObject
	{
		const int TICKS_PER_SECOND = 60;
		/// <summary>
		/// Caps catch-up work per frame, so a long stall does not cause a burst of logic ticks.
		/// </summary>
		private const int MAX_LOGIC_TICKS_PER_TICK = 3;

		private int _tickCounter;
		private VGVector<ITickable> _tickables;
		private VGRenderer _renderer;

		private bool _stabilizeTicking = true;
		public bool stabilizeTicking
		{
			set{ _stabilizeTicking = value;}
		}

		public TickController() : base()
		{
			_tickables = new VGVector<ITickable>();
		}

		public void De()
		{
			_tickables = null; // not to contaminate the entire set of Disposables - a hack, but we might not need DE()
		}

		public void init()
		{
			_renderer = App.getRenderer();
			addTickable(App.instance());
            //For the test purpouse
            if (Config.isDevelopment)
            {
                _stabilizeTicking = false;
            }
		}

		public void tick()
		{
			if(_stabilizeTicking)
			{
				repeatLogicStabilizationTick();
			}
			else
			{
				tickLogic();
				tickRender();
			}
		}

		private void tickLogic()
		{		
			foreach(ITickable tickable in _tickables)
			{
                tickable.tick();
            }
		}

		private void tickRender()
		{
			if(_renderer != null)
			{
				_renderer.tick();
			}
		}

		// In case of game lagging, represents best possible stabilization by number of ticks executed for same amount of time
		private void repeatLogicStabilizationTick()
		{			
			// Converts milliseconds to a 60 Hz tick index. Example: 1500 ms gives 90.
			int now = TICKS_PER_SECOND * (VGSystem.getTimer()) / VGSystem.MILLISECONDS_IN_SECOND;

			if(_tickCounter == 0)
			{
				// On the first call or after an unpause, the counter is seeded so exactly one tick
				// runs.
				_tickCounter = now - 1;
			}

			int numberOfNeededTicks = now - _tickCounter;
			// If the timer has not advanced a tick, this is 0 or less and no logic runs, but the
			// frame still renders.
			int numberOfTicksToExecute = VGMath.minAB(MAX_LOGIC_TICKS_PER_TICK, numberOfNeededTicks); 

			for(int tickID = 0; tickID < numberOfTicksToExecute; ++tickID)
			{
				tickLogic();
            }

            // Ticks beyond the cap are dropped rather than carried over, so logic falls behind
            // real time under sustained lag.
            _tickCounter = now;

            tickRender();
        }

		public void onPauseUnPause()
		{
			_tickCounter = 0; // after unpause, we should not calculate some big lag for that time
		}

		public void addTickable(ITickable tickable)
		{
			if(_tickables != null)
			{
				_tickables.push(tickable);
			}
		}

		/// <summary>
		/// Removes only the first match. Throws if called after De().
		/// </summary>
		public void removeTickable(ITickable tickable)
		{
			for(int i = 0; i < _tickables.Length; ++i)
			{
				if(_tickables.get(i) == tickable)
				{
					_tickables.splice(i, 1);
					break;
				}
			}
		}

		public bool isTicking(ITickable tickable)
		{
			for(int i = 0; i < _tickables.Length; ++i)
			{
				if(_tickables.get(i) == tickable)
				{
					return true;
				}
			}

			return false;
		}
	}
}
