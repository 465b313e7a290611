/*
 * Step that never completes through IsDone; it moves its script on only when an event with the id
 * it was built with is delivered.
 */
namespace game.tutorial.scenario.listeners
{
    using game.tutorial.scenario.scripts;

    public class ScriptEventListener : ScriptListener
    {
        private string _eventId;
        private Script _parentScript;

        public ScriptEventListener(Script parentScript, string eventId)
        {
            _eventId = eventId;
            _parentScript = parentScript;
        }

        public override void ProcessEvent(string eventId)
        {
            // Ordinal, case-sensitive string comparison.
            if (_eventId == eventId)
            {
                _parentScript.NextStep();
            }
        }
    }
            
}
