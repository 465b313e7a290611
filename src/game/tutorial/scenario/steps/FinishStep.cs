/*
 * Step that ends the whole scenario of its script; it marks itself done first and relies on
 * AddScript having set Script.Scenario.
 */
using game.tutorial.scenario.scripts;

namespace game.tutorial.scenario.steps
{
    public class FinishStep : Step
    {
        Script _parentScript;

        public FinishStep(Script parent)
        {
            _parentScript = parent;
        }

        public override void Perform()
        {
            base.Perform();
            Done();
            _parentScript.Scenario.Finish();
        }
    }
}
