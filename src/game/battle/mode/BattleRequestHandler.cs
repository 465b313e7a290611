/*
 * Routes battle requests to whichever BattlePlayerMode is current and receives that mode's answers
 * as IBattleResponseReceiver. _currentMode starts as the null mode. findMatchInSingle,
 * findMatchInTutorial and switchToMultiplayer choose a mode, and onMatchEnded and performConcede
 * go back to the null mode, which is what isMatchActive tests. initialize must run before any mode
 * is chosen, because it creates the three real modes. onMatchStarted builds the Room and Battle
 * and loads the battle scene, and later results are forwarded to Navigator, which must be set by
 * then.
 */
using com.galmetia.app.common;
using core.common.player;
using game.card;
using game.player;
using game.practice.battle;
using game.utils;
using System.Collections.Generic;
using com.quarevex;
using game.battle.events.serverEvents;
using game.scenes;
using game.skill.effects.discardCard;

namespace game.battle.mode
{
    public class BattleRequestHandler : IBattleResponseReceiver
    {
        private BattlePlayerMode _singleMode;
        private BattlePlayerMode _multiMode;
        private BattlePlayerMode _tutorialMode;
        private BattlePlayerMode _nullMode;
        private BattlePlayerMode _currentMode;
        private Game _game;
        private BattleNavigator _navigator;
        
        public BattleRequestHandler() 
        {
            _game = App.instance() as Game;
            _nullMode = BattlePlayerMode.Null();
            // Starting on the null mode means calls made before any match do nothing instead of
            // throwing.
            _currentMode = _nullMode;
        }

        public BattleNavigator Navigator
        {
            set => _navigator = value;
            get => _navigator;
        }

        public BattleModeType BattleMode
        {
            get { return _currentMode.BattleMode; }
        }

        public void initialize()
        {
            _singleMode = new SinglePlayerMode();
            // Until initialize runs these fields are null, so choosing a mode earlier makes the
            // next call on _currentMode throw a NullReferenceException.
            _multiMode = new MultiPlayerMode();
            _tutorialMode = new TutorialPlayerMode();
        }

        public bool isMulliganAllowed
        {
            get { return _currentMode.isMulliganAllowed; }
        }

        public bool isTimerAllowed
        {
            get { return _currentMode.isTimerAllowed; }
        }
        
        public RENVARELPlayer player
        {
            get { return _game.player; }
        }

        public Room room
        {
            get { return _game.Room; }
        }

        public void tick()
        {
            _currentMode.tick();
        }

        public void onMatchEnded()
        {
            _currentMode.onMatchEnded();
            // The mode's own onMatchEnded runs while it is still current, then the handler drops
            // back to the null mode.
            _currentMode = _nullMode;
        }
        
        public void switchToMultiplayer()
        {
            // Only switches the mode; no findMatch call is made, unlike the two methods below.
            _currentMode = _multiMode;
        }

        public void findMatchInSingle()
        {
            _currentMode = _singleMode;
            _currentMode.findMatch(this);
        }

        public void findMatchInTutorial()
        {
            _currentMode = _tutorialMode;
            _currentMode.findMatch(this);
        }

        public void checkBattleStatus()
        {
            _currentMode.checkBattleStatus(this);
        }

        public void playCard(RENVARELCard card, int round)
        {
            _currentMode.playCard(this, card, round);
        }
        
        public void performConcede()
        {
            _currentMode.performConcede(this);
            // The mode is reset whatever the mode's concede did, so isMatchActive turns false at
            // once.
            _currentMode = _nullMode;
        }

        public void discardCard(IDiscardCardSkillController controller)
        {
            _currentMode.discardCard(this, controller);
        }

        public bool isTutorialMode
        {
            get { return _currentMode is TutorialPlayerMode; }
        }

        public void onMatchStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart = 0)
        {
            // The mode picks the BattlePlayer subtype; tutorial mode yields TutorialBattlePlayer
            // for both sides.
            BattlePlayer battlePlayer = _currentMode.initBattlePlayer();
            foreach (RENVARELCard card in cards)
            {
                battlePlayer.drawCard(card);
            }
            // Mulligan cards stay apart from the hand; MulliganController moves the remaining ones
            // in when it closes.
            battlePlayer.mulliganHand.AddCards(mulligan);
            
            battlePlayer.player = _game.player;
            Player opponentPlayer = new Player();
            opponentPlayer.username = opponentName;

            BattlePlayer battleOpponent = _currentMode.initBattlePlayer();
            // No card data is passed for the opponent, so its hand is filled with
            // HAND_CARDS_ON_START argument-less draws.
            for (int i = 0; i < BattlePlayer.HAND_CARDS_ON_START; ++i)
            {
                battleOpponent.drawCard();
            }
            battleOpponent.player = opponentPlayer;

            Room room = new Room();
            room.id = roomId;
            Battle battle = new Battle(battlePlayer, battleOpponent);
            room.Battle = battle;
            battle.Determinant = determinant;
            // Backdates the round start: with the timer at 100000 ms and timeFromStart at 5000,
            // the round counts as begun at 95000, so 5000 ms are already used.
            int roundStartTime = VGSystem.getTimer() - timeFromStart;
            battle.timeController.onRoundStart(roundStartTime);
            room.battlePlayer = battlePlayer;
            room.battleOpponent = battleOpponent;
            
            // The Room is stored on the game before the battle scene loads.
            _game.Room = room;

            _game.onEvent(SoundEventType.OPPONENT_FOUND);
            SceneController.loadSceneAdditive("BattleScene");
        }

        public void onCompleteCheckBattleStatus(List<BattleEvent> events)
        {
            foreach (var battleEvent in events)
            {
                battleEvent.battleNavigator = _navigator;
                // Each event gets the navigator before it is queued on the battle.
                _navigator.Battle.addBattleEvent(battleEvent);
            }
        }

        public void onEndedWithError(int errorCode)
        {
            _navigator.onBattleEndedWithError();
        }

        public void onErrorClosed()
        {
            _navigator.exit();
        }

        public TutorialPlayerMode TutorialPlayerMode
        {
            get { return _tutorialMode as TutorialPlayerMode; }
        }

        public bool isMatchActive()
        {
            // Reference comparison; true from a mode choice until onMatchEnded or performConcede.
            return _currentMode != _nullMode;
        }
    }
}
