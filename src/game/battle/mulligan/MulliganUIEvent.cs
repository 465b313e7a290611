/*
 * Queued battle event that wraps the mulligan. onStart creates and shows a MulliganController,
 * tick forwards to it, and onEnd closes it so the kept cards enter the hand. It ends when its base
 * time of MULLIGAN_TIMEOUT plus SHOW_RESULT_TIME runs out, or earlier once the controller reports
 * canBeClosed.
 */
using game.battle.events.queuedEvents;

namespace game.battle.mulligan
{
    public class MulliganUIEvent : TimedQueuedEvent
    {
        private MulliganController _controller;

        public MulliganUIEvent() : base(MulliganController.MULLIGAN_TIMEOUT + MulliganController.SHOW_RESULT_TIME)
        {
        }

        public override void onStart()
        {
            base.onStart();
            
            _controller = new MulliganController(_navigator);
            _controller.show();
        }

        public override void onEnd()
        {
            base.onEnd();
            
            _controller.close();
        }

        public override void tick()
        {
            base.tick();
            _controller.tick();
        }

        public override bool checkEndCondition()
        {
            return base.checkEndCondition() || _controller.canBeClosed;
        }
    }
}
