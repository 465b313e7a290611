/*
 * Base tutorial step: Perform starts it, ProcessEvent receives forwarded events, and IsDone tells
 * Script.Tick when to advance. Once Done is called, the step stays done.
 */
namespace game.tutorial.scenario.steps
{
    public class Step
    {
        bool _isDone = false;

        public virtual bool IsDone()
        {
            return _isDone;
        }
        
        public void Done()
        {
            _isDone = true;
        }

        public virtual void Perform()
        {
        }

        public virtual void ProcessEvent(string eventId)
        {
        }
    }
}
