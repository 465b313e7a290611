/*
 * Raises OpenConsole when D, E and V are pressed in that order, keeping progress across frames in
 * _currentCombinationIndex.
 */
using System;
using System.Collections.Generic;
using game.utils;
using UnityEngine;

namespace DevInstruments.DevConsole
{
    public sealed class CombinationInputHandler : IConsoleInputHandler
    {
        public event Action OpenConsole;

        private readonly List<KeyCode> _combination =
            new List<KeyCode>{KeyCode.D, KeyCode.E, KeyCode.V};
        
        private int _currentCombinationIndex;

        public void Update()
        {
            if (!Input.anyKeyDown)
            {
                return;
            }

            if (Input.GetKeyDown(_combination[_currentCombinationIndex]))
            {
                _currentCombinationIndex++;
                if (_currentCombinationIndex == _combination.Count)
                {
                    _currentCombinationIndex = 0;
                    ActionUtils.SafeRaise(OpenConsole);
                }
            }
            else
            {
                // Any other key resets progress, and that key is not tested again as a new start.
                // Pressing D, D, E, V fails, because the second D resets the index to 0.
                _currentCombinationIndex = 0;
            }
        }
    }
}
