/*
 * Plays tutorial steps in order. Start fills the queue through InitSteps and performs the first
 * step. Tick moves past a step once its IsDone reports true. processEvent hands events to the
 * current step, which may call NextStep itself to move on at once.
 */
using System.Collections.Generic;
using game.tutorial.scenario.steps;

namespace game.tutorial.scenario.scripts
{
    public class Script
    {
        public Script()
        {
            Steps = new Queue<Step>();    
        }

        public Queue<Step> Steps { get; set; }
        public Step CurrentStep { get; private set; }

        public Scenario Scenario { get; internal set; }

        public void Start()
        {
            InitSteps();
            NextStep();
        }
        
        protected virtual void InitSteps()
        {   
        }

        public void NextStep()
        {
            CurrentStep = Steps.Dequeue();
            CurrentStep.Perform();
        }

        protected void AddStep(Step step)
        {
            Steps.Enqueue(step);
        }

        public void Tick()
        {
            if (CurrentStep != null && CurrentStep.IsDone())
            {
                CurrentStep = null;
            }

            // Because clearing and advancing happen in the same call, a finished step is replaced
            // within one Tick; when the queue is empty, CurrentStep stays null.
            if (CurrentStep == null)
            {
                if (Steps.Count > 0)
                {
                    NextStep();
                }
            }
        }

        public void processEvent(string eventId)
        {
            CurrentStep.ProcessEvent(eventId);
        }
    }
}
