/*
 * Declares an OpenConsole event that implementers raise, plus a parameterless Update hook.
 */
using System;

namespace DevInstruments.DevConsole
{
    public interface IConsoleInputHandler
    {
        event Action OpenConsole;
        void Update();
    }
}
