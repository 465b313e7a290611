/*
 * Step that marks itself done and then runs its action, so Script.Tick moves past it on the
 * following Tick.
 */
using System;

namespace game.tutorial.scenario.steps
{
    public class ActionStep : Step
    {
        Action _action;
        
        public ActionStep(Action action)
        {
            _action = action;
        }
        
        public override void Perform()
        {
            base.Perform();
            Done();
            _action();
        }
    }
}
