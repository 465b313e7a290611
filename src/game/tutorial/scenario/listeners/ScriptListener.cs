/*
 * Step subtype that adds nothing to Step; ScriptEventListener derives from it.
 */
namespace game.tutorial.scenario.listeners
{
    using steps;
    
    public class ScriptListener : Step
    {
        public ScriptListener()
        {
        }
    }
}
