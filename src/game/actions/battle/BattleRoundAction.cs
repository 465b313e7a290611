/*
 * Base for battle requests. Subclasses store the receiver, push their own parameters and call
 * perform, which adds the receiver's room id. A successful reply, and a BATTLE_ENDED failure,
 * carry a list of battle events that parseEvents reads and hands to the receiver's
 * onCompleteCheckBattleStatus.
 */
using System.Collections.Generic;
using com.galmetia.utils.serialization;
using com.galmetia.net.requests;
using game.battle.events.serverEvents;
using game.battle.mode;
using com.galmetia.app.common;
using game.UI.system.error;

namespace game.actions.battle
{
    public abstract class BattleRoundAction : RENVARELPlayerAction
    {
        protected IBattleResponseReceiver _receiver;

        protected BattleRoundAction()
        {
        }

        protected override void perform(RequestParameterList parameters)
        {
            // _receiver must be set before perform, as every subclass here does.
            parameters.pushPairInt(BattleRequestParameters.ROOM_ID, this._receiver.room.id);

            base.perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            this.parseEvents(pack);
        }

        private void parseEvents(Pack pack)
        {
            // The reply is a count followed by that many type-tagged events; each type id picks
            // the event class, which then reads its own fields. With a count of 0 or less, nothing
            // is called on the receiver.
            int n = pack.getInt();

            if (n > 0)
            {
                List<BattleEvent> eventList = new List<BattleEvent>(n);

                for (int i = 0; i < n; ++i)
                {
                    int etype = pack.getInt();
                    BattleEvent gameEvent = BattleEventFactory.getBattleEventByType(etype);
                    gameEvent.deserialize(pack);

                    eventList.Add(gameEvent);
                }

                this._receiver.onCompleteCheckBattleStatus(eventList);
            }
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            switch (status)
            {
                case BattleResponseCode.BATTLE_ENDED:
                    // An ended battle still delivers its final events and counts as handled.
                    this.parseEvents(pack);
                    return processOK;
                case BattleResponseCode.ROOM_NOT_FOUND:
                    // A missing room shows the disconnect error, ends the battle on the receiver
                    // and counts as handled.
                    App.instance().showError(CustomErrors.DISCONNECTED_OVERRIDE);
                    this._receiver.onEndedWithError(status);
                    return processOK;
                default:
                    // Other statuses end the battle on the receiver and still go through base
                    // failure handling.
                    this._receiver.onEndedWithError(status);
                    return base.onFail(status, parameters, pack);
            }
        }
    }
}
