/*
 * Step that finishes by time rather than by Done: IsDone compares VGSystem.getTimer against the
 * time recorded in Perform.
 */
using com.quarevex;

namespace game.tutorial.scenario.steps
{
    public class TimedStep : Step
    {
        int _startTime;
        int _duration;

        public TimedStep(int duration)
        {
            _duration = duration;
        }

        public override void Perform()
        {
            base.Perform();
            _startTime = VGSystem.getTimer();
        }
        
        public override bool IsDone()
        {
            // The comparison is strictly greater: with a start of 1000 and a duration of 2000, a
            // reading of 3000 is not done and 3001 is.
            if (VGSystem.getTimer() - _startTime > _duration)
            {
                return true;
            }
            
            return false;
        }        
    }
}
