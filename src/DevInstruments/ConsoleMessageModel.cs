/*
 * Observable state of one console row: its log entry and its selection flag.
 */
using DevInstruments.DevConsole;
using PrinoVel.ObserverView;

namespace DevInstruments
{
    public sealed class ConsoleMessageModel : ObservableBase
    {
        public LogMessageData MessageData;
        public bool IsSelected;
    }
}
