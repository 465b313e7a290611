/*
 * Receives battle responses for a bot. It exposes the environment's player and room as they were
 * captured at construction, forwards battle status event lists to a BattleEventsProcessor, and on
 * an error code logs it and calls the environment's onFail. Error-closed and match-start notices
 * are ignored.
 */
using game.battle;
using game.battle.events.serverEvents;
using game.battle.mode;
using game.card;
using game.player;
using System.Collections.Generic;

namespace botTester.battle.response
{
    public class TestBattleResponseReceiver : IBattleResponseReceiver
    {
        private RENVARELPlayer _player;
        private Room _room;
        private BattleEventsProcessor _eventsProcessor;
        private BotEnvironment _environment;

        public TestBattleResponseReceiver(BotEnvironment environment, Battle battle)
        {
            // Player and room are read once here, so later reassignments on the environment are
            // not seen.
            _player = environment.player;
            _room = environment.room;
            _environment = environment;
            _eventsProcessor = new BattleEventsProcessor(environment, battle);
        }

        public RENVARELPlayer player { get { return _player; } }

        public Room room { get { return _room; } }

        public void onEndedWithError(int errorCode)
        {
            UnityEngine.Debug.LogError("BattleEndedWithError:" + errorCode);
            _environment.onFail();
        }

        public void onErrorClosed()
        {
        }

        public void onCompleteCheckBattleStatus(List<BattleEvent> events)
        {
            _eventsProcessor.processEvents(events);
        }

        public void onMatchStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart)
        {
        }
    }
}
