/*
 * Runs a tutorial as a queue of scripts. Start lets a subclass fill the queue through InitScripts,
 * then dequeues and starts the first script. Tick and processEvent are forwarded to the current
 * script, and both do nothing once Finish has cleared it.
 */
using System.Collections.Generic;
using game.tutorial.scenario.scripts;
using com.galmetia.app.common;
using com.galmetia.app.events;

namespace game.tutorial.scenario
{

    public class Scenario : IEventListener
    {
        public Scenario()
        {
            Scripts = new Queue<Script>();
        }

        protected Queue<Script> Scripts { get; set; }
        protected Script CurrentScript { get; set; }

        public virtual void Start()
        {
            // InitScripts must add at least one script before NextScript runs, because
            // Queue.Dequeue throws InvalidOperationException on an empty queue, which is what the
            // base InitScripts leaves.
            InitScripts();
            NextScript();
        }

        public virtual void Finish()
        {
            CurrentScript = null;
            Scripts = null;
        }

        protected virtual void InitScripts()
        {

        }

        void NextScript()
        {
            CurrentScript = Scripts.Dequeue();
            CurrentScript.Start();
        }

        protected void AddScript(Script script)
        {
            script.Scenario = this;
            Scripts.Enqueue(script);
        }

        public void Tick()
        {
            if (CurrentScript != null)
            {
                CurrentScript.Tick();
            }
        }

        #region IEventListener Members

        public void processEvent(string eventID, object caller)
        {
            if (CurrentScript != null)
            {
                CurrentScript.processEvent(eventID);
            }
        }

        #endregion
    }
}
