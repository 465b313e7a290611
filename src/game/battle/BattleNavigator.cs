/*
 * Controls the battle scene. It links the running Game, its current Battle and the request
 * handler. Start registers this navigator with the handler and the Battle, queues the first round
 * start and, if allowed, a mulligan. Each frame, Update ticks the Battle until it ends or fails,
 * and ticks the queued event performer, which runs UI events in order. Timeout, surrender, rating,
 * critical-timer, round and concede handlers pass through here to Battle and BattleDeckController.
 * State changes from Idle to BattleEnd when the end dialog opens, which blocks the options dialog
 * and any second end dialog.
 */
using System;
using game.battle.events.queuedEvents;
using game.battle.ui;
using game.battle.ui.dropCards;
using game.card;
using game.data;
using game.player;
using game.ratings;
using game.scenes;
using game.UI.dialogs;
using game.tutorial;
using com.galmetia.app.common;
using UnityEngine;
using  UnityEngine.UI;
using game.battle.mode;

namespace game.battle
{
    public class BattleNavigator : MonoBehaviour
    {

        /// <summary>
        /// No shown code moves the state from BattleEnd back to Idle.
        /// </summary>
        private enum StateType
        {
            Idle,
            BattleEnd
        }

        [Header("DropCards:")]
        [SerializeField]
        private DropCardsView _dropCardsView;
        [SerializeField]
        private DeckUI _yourDeckUI;
        [SerializeField]
        private DeckUI _opponentDeckUI;
        
        [Header("Dragging:")]
        [SerializeField]
        private CardDragController _dragController;

        [Header("Time:")]
        [SerializeField]
        private BattleTimerView _timer;

        [Header("Battle Canvas:")]
        [SerializeField]
        private GameObject _canvas;
        [SerializeField]
        private Button _options;

        [SerializeField]
        private InfoFaderController _infoFaderController;

        [SerializeField]
        private BattleDeckController _battleDeck;

        //-------------

        private StateType State { get; set; }

        private QueuedBattleEventsPerformer _queuedEventsPerformer;
        private EndBattleDialogController _endBattleDialog;
        private RENVARELPlayer _player;
        private Game _game;
        /// <summary>
        /// Set by onBattleEndedWithError. After that, Update no longer ticks the Battle.
        /// </summary>
        private bool _endedOnError;

        /// <summary>
        /// Falls back to Single while no Battle is reachable.
        /// </summary>
        private BattleModeType _battleMode => Battle == null ? BattleModeType.Single : Battle.BattleMode;

        //---------------------------
        //Battle getters/setters
        public Battle Battle => _game == null ? null : _game.Room.Battle;

       #region mono
        private void Awake()
        {
            App app = App.instance();
            // If the scene is opened on its own without App, it sends the user back to MainScene;
            // this script is turned off, so neither Start nor Update runs without a game.
            if (app == null)    //не нужно запускать через сцену, запускать только через MainSceneController
            {
                enabled = false;
                SceneController.unloadCurrentScene();
                SceneController.loadScene("MainScene");
                return;
            }


            // Created in Awake so events queued during Start have a performer.
            _queuedEventsPerformer = new QueuedBattleEventsPerformer(this);
            State = StateType.Idle;
        }

        private void Start()
        {
            // _game must be set first, because GetLocalRENVARELPlayer and Battle read through it.
            _game = App.instance() as Game;

            _player = GetLocalRENVARELPlayer();

            _battleDeck.Init(_game.battleRequestHandler.BattleMode);

            _game.battleRequestHandler.Navigator = this;


            showTimer();

            updatePlayerCardsUI();

            // The Battle gets the navigator before any event is queued, since skills receive it
            // through processSkill.
            Battle.BattleNavigator = this;
            addQueuedEvent(new RoundStartQueuedEvent(true, Battle.Determinant, 0));
            tryInitMulligan();

            _infoFaderController.Init();
        }

        private void OnEnable()
        {
            // The screen stays awake during a battle, and the system setting is restored on
            // disable.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            UIUtil.AddListener(_options, OnOptionsButtonClick);
        }
        
        private void OnDisable()
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;

            UIUtil.RemoveListener(_options, OnOptionsButtonClick);
        }

        private void Update()
        {
            // Queued UI events keep running after the battle ends, so end-of-battle dialogs and
            // animations still play.
            if(Battle != null && !_endedOnError && !Battle.isBattleEnded())
                Battle.tick();

            _queuedEventsPerformer.tick();
        }
        #endregion //mono


        //--------------------------
        //--View Events

        public void onOpponentCardPlayed(Action onFinishCallBack)
        {
            _battleDeck.PreparingOpponentCardForBattle(onFinishCallBack);
        }

        public void PutPlayerCardToDeck(CardMiniUI cardUI)
        {
            _battleDeck.PreparingPlayerCardForBattle(cardUI, null);
            _dragController.OnRemoveCard(cardUI);
        }

        private void onConcede()
        {
            UnityEngine.Debug.Log("onConcede");
            Battle.onConcede();
            // Single and tutorial battles go straight back to the lobby. Multiplayer battles show
            // the end dialog with the opponent as winner.
            if (_battleMode == BattleModeType.Single || _battleMode == BattleModeType.Tutorial)
            {
                exit();
            }
            else
            {
                showEndBattleDialog();
            }
        }

        public void onBattleTimedOut(bool haveWinner, int winnerId)
        {
            UnityEngine.Debug.Log("onTimedOut");
            // The Battle is updated before the dialog opens so the dialog reads the final winner.
            Battle.onBattleTimedOut(haveWinner, winnerId);
            showEndBattleDialog();
        }

        public void onOpponentSurrendered()
        {
            UnityEngine.Debug.Log("onOpponentSurrendered");
            Battle.onOpponentSurrendered();
            showEndBattleDialog();
        }

        public void onDistributeRating(RatingManager ratingManager)
        {
            UnityEngine.Debug.Log("onDistributeRating");
            addQueuedEvent(new RatingUpdateUIEvent(ratingManager));
        }

        public void startNewRound(bool isFirstStart, int newDeterminant, int roundStartTime)     //method called when current Round ends and Battle.performRound is over
        {
            UnityEngine.Debug.Log("Start round, determ= "+ DeterminantType.getNameByType(newDeterminant));
            
            // The view is reset first, which destroys last round's cards, before the Battle moves
            // to the new round.
            _battleDeck.PreparingForNewRound((DeterminantTypes)newDeterminant);
            updatePlayerCardsUI();
           
            // The first round skips Battle.startNewRound, so the round counter stays at its
            // initial 1.
            if (!isFirstStart)
            {
                Battle.startNewRound(newDeterminant, roundStartTime);
            }
            
           // Critical mode is cleared and the timer restarted with the new round's remaining time.
           _timer.IsCritical = false;
           showTimer();
           updateTimer(); 
        }

        private void tryInitMulligan()
        {
            if (_game.battleRequestHandler.isMulliganAllowed)
            {
                addQueuedEvent(new game.battle.mulligan.MulliganUIEvent());
            }
            else
            {
                _dropCardsView.gameObject.SetActive(false);
            }
        }

        private void hideTimer()
        {
            _timer.gameObject.SetActive(false);
        }

        private void showTimer()
        {
            // The timer is visible only when the request handler allows timers.
            _timer.gameObject.SetActive(_game.battleRequestHandler.isTimerAllowed);
        }

        public void OnOptionsButtonClick()
        {
            // Settings open only while idle, not once the end dialog is up.
            if (State == StateType.Idle)
            {
                InBattleSettingsDialog inBattleSettingsDialog = Game.Instance.UIManager
                    .OpenDialog<InBattleSettingsDialog>();
                inBattleSettingsDialog.init(this);
                
            }
        }

        public void updatePlayerCardsUI()
        {
            _yourDeckUI.SetCardsLeft(Battle.Player.cardsInDeckCount);
            _opponentDeckUI.SetCardsLeft(Battle.Opponent.cardsInDeckCount);
            _battleDeck.UpdateCards();
            _game.onEvent(SoundEventType.TAKE_CARD_FROM_DECK);
        }

        //--------------------------
        //--UI Events

        public void performConcede()
        {
            // Dragging stops, the server is told, and then the concede is handled locally.
            _dragController.IsDragEnabled = false;
            Battle.performConcede();
            onConcede();
        }

        public void performRound(Action callBack)
        {
            // The battle logic runs before ResolveRound so the animations show this round's
            // result. callBack runs after the animation wait.
            Battle.performRoundBattle();
            _battleDeck.ResolveRound(callBack);
        }
        
        public void showEndBattleDialog()
        {
            // Only the first call opens a dialog. Later timeout, surrender or concede calls return
            // here.
            if (State == StateType.BattleEnd)
            {
                return;
            }

            State = StateType.BattleEnd;

            _dragController.IsDragEnabled = false;
            _endBattleDialog = _game.UIManager.OpenDialog<EndBattleDialogController>();
            _endBattleDialog.init(this);

            // A draw builds the model with flags false and true, while a result builds it with the
            // win flag and false.
            if (Battle.isBattleDraw())
            {
                _endBattleDialog.Model = new game.battle.ui.winlosedialog.EndBattleDialogModel(_player, _battleMode, false, true);
                _endBattleDialog.show();
                _game.onEvent(SoundEventType.GAME_DRAW);
            }
            else
            {
                bool playerWin = (Battle.Winner == Battle.Player);
                _game.onEvent(playerWin ? SoundEventType.GAME_WIN : SoundEventType.GAME_LOSE);
                showWinOrLoseDialog(_endBattleDialog);
            }
        }
        
        private void showWinOrLoseDialog(EndBattleDialogController controller)     
        {
            bool isWinner = (Battle.Winner == Battle.Player);

            _endBattleDialog.Model = new game.battle.ui.winlosedialog.EndBattleDialogModel(_player, _battleMode, isWinner, false);
            controller.show();
        }

        #region teamPVPSkill

        public void showOpponentCard(RENVARELCard opponentCard)
        {
            _battleDeck.PlaceCardsOnDeck(opponentCard);
            // The round timer is hidden once the opponent's card is on the table.
            hideTimer();
        }

        #endregion

        //-------
        public void updateTimer()
        {
            if (_game.battleRequestHandler.isTimerAllowed)
            {
                _timer.startTimer(Battle.timeController.getRoundTimeLeft());
                UnityEngine.Debug.Log("Timer time left:" + Battle.timeController.getRoundTimeLeft());
            }
        }

        //------
        public void exit()
        {
            _game.battleRequestHandler.onMatchEnded();
            _game.onEvent(SoundEventType.GO_MENU);
            SceneController.loadScene("LobbyScene");
        }

        public void restart()
        {
            _game.battleRequestHandler.onMatchEnded();
            _game.onEvent(SoundEventType.GO_MENU);
            SceneController.loadScene("LobbyScene");

            // Single and tutorial modes start a new search after loading the lobby. Other modes
            // just return to the lobby.
            switch (_battleMode)
            {
                case BattleModeType.Single:
                    _game.battleRequestHandler.findMatchInSingle();
                    break;
                case BattleModeType.Tutorial:
                    _game.battleRequestHandler.findMatchInTutorial();
                    break;
            }
        }

        //---------------------------
        //battle getters/setters

        public GameObject Canvas
        {
            get { return _canvas; }
        }

        public DropCardsView dropCardsView
        {
            get { return _dropCardsView; }
        }

        public EndBattleDialogController EndBattleDialog
        {
            get { return _endBattleDialog; }
        }

        public BattleDeckController BattleDeck
        {
            get { return _battleDeck; }
        }

        public RENVARELPlayer GetLocalRENVARELPlayer()
        {
            // Null if the Battle's local player is not a RENVARELPlayer.
            return Battle.Player.player as RENVARELPlayer;
        }
        
        public void addQueuedEvent(QueuedBattleEvent qEvent)
        {
            _queuedEventsPerformer.add(qEvent);
        }

        public QueuedBattleEvent getCurrentQueuedEvent()
        {
            return _queuedEventsPerformer.currentEvent;
        }

        public void onCriticalTimerStarted(int startTime)
        {
            // The time controller switches to critical time before the timer view is restarted
            // with the remaining time.
            Battle.timeController.startCriticalTime();
            _timer.IsCritical = true;
            updateTimer();
            UnityEngine.Debug.Log("CRITICAL_TIMER_STARTED!");
        }

        public void onBattleEndedWithError()
        {
            // One last tick runs queued server events. After that, Update stops ticking the
            // Battle.
            _endedOnError = true;
            Battle.tick();
        }

        public bool IsIdleState()
        {
            return State == StateType.Idle;
        }
    }
}
