/*
 * Raises OpenConsole while five or more fingers touch the screen, at most once per 0.5 seconds.
 */
using System;
using game.utils;
using UnityEngine;

namespace DevInstruments.DevConsole
{
    public sealed class TouchConsoleInputHandler : IConsoleInputHandler
    {
        public event Action OpenConsole;

        private float _lastOpenTime;
        private float _minDelta = 0.5f;

        public void Update()
        {
            // Example: holding five fingers from 2.0 s raises the event at 2.0 and again just
            // after 2.5, toggling the console each time. The first raise needs timeSinceLevelLoad
            // above 0.5, since _lastOpenTime starts at 0.
            if (Input.touchCount <= 4 || !(_lastOpenTime + _minDelta < Time.timeSinceLevelLoad))
            {
                return;
            }

            ActionUtils.SafeRaise(OpenConsole);
            _lastOpenTime = Time.timeSinceLevelLoad;
        }
    }
}
