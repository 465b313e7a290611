/*
 * Stores the window size and splits it into a game field fixed at aspect ratio 1.5 plus the space
 * left over. On narrower screens the leftover is a top bar above a full-width field; on wider
 * screens it is two equal side strips (cutters) beside a full-height field. init must run, and
 * App.onWindowSizeChanged runs it again, before the derived sizes mean anything; until then they
 * are 0. The screen also carries the current screen set, NONE until assigned.
 */
using com.quarevex;


namespace com.galmetia.app.client.screen
{
	public class Screen:VGObject
	{
		public Screen()
		{
		}

		public bool hasTopBar()
		{
			return _aspectRatio<1.5;
		}

		public bool hasSideCutters()
		{
			return _aspectRatio>1.5;
		}

		public void init(int width, int height)
		{
			_width = width;
			_height = height;
			// The cast to double comes before the division so the ratio is not truncated to an
			// integer.
			_aspectRatio = (double) _width / _height;
			if (_aspectRatio==1.5)
			{
				_gameFieldWidth = width;
				_gameFieldHeight = height;
				_topBarHeight = 0;
                _cutterWidth = 0;
			}
			else if (_aspectRatio<1.5)
			{
				// ekran je uzi od 1.5
				_gameFieldWidth = width;
				// Example: 800x600 (ratio about 1.33) gives a field height of round(800/1.5) = 533
				// and a top bar of 67.
				_gameFieldHeight = (int) VGMath.round(_width/1.5);
				_topBarHeight = _height - _gameFieldHeight;
				_cutterWidth = 0;
			}
			else
			{
				// ekran je siri od 1.5
				_gameFieldWidth = (int) VGMath.round(_height*1.5);
				_gameFieldHeight = _height;
				_topBarHeight = 0;
                // Example: 1920x1080 (ratio about 1.78) gives a field width of 1620 and a cutter
                // of round(300/2) = 150 on each side.
                _cutterWidth = (int)VGMath.round((_width - _gameFieldWidth) / 2d);
            }
		}

        public int getMinimumFingerPixelShift()
		{
			// Integer division: a width of 1920 gives 19 pixels, and any width under 100 gives 0.
			return _width/100;
		}

		// dummy for other UI
		public int width
		{
			get{ return _width;}
		}
		public int height
		{
			get{ return _height;}
		}
		public double aspectRatio
		{
			get{ return _aspectRatio;}
		}

		public int gameFieldWidth
		{
			get{ return _gameFieldWidth;}
		}
		public int gameFieldHeight
		{
			get{ return _gameFieldHeight;}
		}

		public int topBarHeight
		{
			get{ return _topBarHeight;}
		}

        public int cutterWidth
        {
            get{ return _cutterWidth;}
        }

        public int screenSet {
            get{ return _screenSet;}
            set{ _screenSet = value;}
        }

		private int _width;
		private int _height;
		private double _aspectRatio = 1d;

		private int _gameFieldWidth;
		private int _gameFieldHeight;
		private int _topBarHeight;
        private int _cutterWidth;
        /// <summary>
        /// ScreenSet.NONE until screenSet is assigned.
        /// </summary>
        private int _screenSet = ScreenSet.NONE;
    }
}
