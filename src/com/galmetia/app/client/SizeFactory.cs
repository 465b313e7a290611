/*
 * Holds per-screen-set scale factors in two parallel tables, one for general content and one for
 * menus. It returns the factor for whichever set App.screen.screenSet currently names. init fills
 * both tables with the same values, while initMenu overwrites only the menu table, so calling init
 * after initMenu discards the menu values. The relativeTo4000 methods return the raw factor for
 * the current set, and the relativeToM methods divide it by the M factor, so on the M set they
 * give 1 whenever that factor is nonzero. Every field starts at 1, so before init each set reports
 * 1.
 */
using com.quarevex;
using com.galmetia.app.common;
using UnityEngine;
using com.galmetia.app.client.screen;

namespace com.galmetia.app.client
{
    /*
   * Always remember in what set you're currently working
   * 
   * Usefull functions:
   * relativeToM - multiplayer current scale to relative M scale (fast scaling for visual development)
   * relativeTo4000 - multiplayer current scale by factor of 4000
   */
    public class SizeFactory: VGObject
	{
		public SizeFactory()
		{
		}

		/// <summary>
		/// Sets the main factors and copies the same five values into the menu table.
		/// </summary>
		public void init(double xs, double s, double m, double l, double web)
		{
			_downscaleXS = xs;
			_downscaleS = s;
			_downscaleM = m;
            _downscaleL = l;
            _downscaleWEB = web;

			_menuDownscaleXS = xs;
			_menuDownscaleS = s;
			_menuDownscaleM = m;
            _menuDownscaleL = l;
            _menuDownscaleWEB = web;
		}

		/// <summary>
		/// Touches only the menu table; the main factors keep whatever init stored.
		/// </summary>
		public void initMenu(double xs, double s, double m, double l, double web)
		{
			_menuDownscaleXS = xs;
			_menuDownscaleS = s;
			_menuDownscaleM = m;
            _menuDownscaleL = l;
            _menuDownscaleWEB = web;
        }

		private double _downscaleXS = 1d;
		private double _downscaleS = 1d;
		private double _downscaleWEB = 1d;
		private double _downscaleM = 1d;
		private double _downscaleL = 1d;

		private double _menuDownscaleXS = 1d;
		private double _menuDownscaleS = 1d;
		private double _menuDownscaleWEB = 1d;
		private double _menuDownscaleM = 1d;
        private double _menuDownscaleL = 1d;

        private double getCurrentDownscale()
		{
            // Starting at 0 lets a set that matches no case, such as ScreenSet.NONE (-1), be
            // detected below: a warning is logged and 0 is returned.
            double downscale = 0d;

            switch (App.screen.screenSet)
            {
                case ScreenSet.XS:
                    downscale = _downscaleXS;
                    break;
                case ScreenSet.S:
                    downscale = _downscaleS;
                    break;
                case ScreenSet.M:
                    downscale = _downscaleM;
                    break;
                case ScreenSet.L:
                    downscale = _downscaleL;
                    break;
                case ScreenSet.WEB:
                    downscale = _downscaleWEB;
                    break;
            }

            // A factor deliberately configured as 0 also triggers this warning, since it looks the
            // same as an unmatched set.
            if(downscale == 0d)
            {
                Debug.Log("WARNING! Unset set!");
            }

            return downscale;
        }

		private double getCurrentMenuDownscale()
		{
            double downscale = 0d;

            switch (App.screen.screenSet)
            {
                case ScreenSet.XS:
                    downscale = _menuDownscaleXS;
                    break;
                case ScreenSet.S:
                    downscale = _menuDownscaleS;
                    break;
                case ScreenSet.M:
                    downscale = _menuDownscaleM;
                    break;
                case ScreenSet.L:
                    downscale = _menuDownscaleL;
                    break;
                case ScreenSet.WEB:
                    downscale = _menuDownscaleWEB;
                    break;
            }

            if (downscale == 0d)
            {
                Debug.Log("WARNING! Unset set!");
            }

            return downscale;
        }

		/// <summary>
		/// Example: with M set to 0.5 and the current set L at 1.0, this returns 1.0 / 0.5 = 2;
		/// with an unmatched current set it returns 0.
		/// </summary>
		public double relativeToM()
		{
			return getCurrentDownscale() / _downscaleM;
		}


		public double relativeToMMenu()
		{
			return getCurrentMenuDownscale() / _menuDownscaleM;
		}


		/// <summary>
		/// Returns the current set's factor unchanged, with no division.
		/// </summary>
		public double relativeTo4000()
		{
			return getCurrentDownscale();
		}

		public double relativeTo4000Menu()
		{
			return getCurrentMenuDownscale();
		}
	}
}
