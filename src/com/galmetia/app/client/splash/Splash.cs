/*
 * Sprite that fades an icon in, holds it for a delay (2000 ms unless the delay setter changes it),
 * fades it out, then reports finished. go starts the sequence, and tick must be called each frame
 * to advance it.
 */
using com.quarevex.display;
using com.galmetia.app.client.resources.segments;
using com.quarevex;

namespace com.galmetia.app.client.splash
{
	public class Splash:VGSprite
	{
		private const int STATE_FADE_IN = 1;
		private const int STATE_FADE_OUT = 2;
		private const int STATE_NORMAL = 3;
		private const int STATE_COMPLETE = 4;

		private const int DEFAULT_DELAY = 2000;

		private int _normalStateStartTime;

		protected VGSprite _ico;
		protected int _state;
		protected int _delay;

		public Splash():base()
		{
			_delay = DEFAULT_DELAY;
		}

		public void De()
		{
		}

		/// <summary>
		/// tick reads _ico in the fade states without a null check, so _ico should be assigned
		/// before go when the sequence is to run.
		/// </summary>
		public void go()
		{
			if (_ico != null)
			{
				_ico.alpha = 0;
				addChild(_ico);
			}
			layout();

			_state = STATE_FADE_IN;
		}

		protected virtual void layout()
		{
		}

		public virtual void tick()
		{
			switch (_state)
			{
			case STATE_FADE_IN:
				// A step of 0.05 per tick takes about 20 ticks to reach full opacity, and about
				// the same to fade out.
				_ico.alpha += 0.05;
				if (_ico.alpha>=1)
				{
					_state = STATE_NORMAL;
					_normalStateStartTime = VGSystem.getTimer();
				}
				break;
			case STATE_NORMAL:
				// The delay counts from the moment full opacity was reached, not from go.
				if ((_normalStateStartTime + _delay) < VGSystem.getTimer())
				{
					_state = STATE_FADE_OUT;
				}
				break;
			case STATE_FADE_OUT:
				_ico.alpha -= 0.05;
				if (_ico.alpha<=0)
				{
					_state = STATE_COMPLETE;
				}
				break;
			}
		}

		public bool isFinished()
		{
			return _state == STATE_COMPLETE;
		}
		public int delay{
			set{ _delay = value;}
		}
	}
}
