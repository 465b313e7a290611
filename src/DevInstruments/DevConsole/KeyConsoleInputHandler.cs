/*
 * Raises OpenConsole on the frame F3 goes down, when it is polled each frame.
 */
using System;
using game.utils;
using UnityEngine;


namespace DevInstruments.DevConsole
{
    public sealed class KeyConsoleInputHandler : IConsoleInputHandler
    {
        public event Action OpenConsole;

        private const KeyCode OpenConsoleKey = KeyCode.F3;

        public void Update()
        {
            // Quick exit for frames where no key is held.
            if (!Input.anyKey)
            {
                return;
            }

            if (Input.GetKeyDown(OpenConsoleKey))
            {
                ActionUtils.SafeRaise(OpenConsole);
            }
        }
    }
}
