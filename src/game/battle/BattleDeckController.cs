/*
 * Drives the view of the battle table: both hands, both card spots, the determinant panel and the
 * hp panels, reading state from the Battle of the game's current room. PreparingForNewRound
 * destroys the previous cards and enables dragging. The PreparingPlayerCardForBattle and
 * PreparingOpponentCardForBattle methods move a card onto each spot. PlaceCardsOnDeck gives the
 * opponent's real card to the Battle. ResolveRound plays the determinant effect, then the win,
 * sound and hp animations, and calls back after a fixed wait. Drag events switch the player's hand
 * holder between selecting and hidden.
 */
using com.galmetia.app.common;
using UnityEngine;
using game.battle.ui;
using System;
using DG.Tweening;
using game.data;
using System.Collections;
using game.battle.ui.cards;
using game.battle.mode;
using game.card;
using game.utils;

namespace game.battle
{

    public class BattleDeckController : MonoBehaviour
    {
        /// <summary>
        /// Round outcome taken from Battle.RoundWinner, used to pick the effect and the sound.
        /// </summary>
        private enum RoundResult
        {
            PlayerWin,
            OpponentWin,
            Draw
        }

        [Header("Card Positions on table:")]
        [SerializeField]
        private CardSpotView _playerDeck;        
        [SerializeField]
        private CardSpotView _opponentDeck;
        

        [Header("Players hands:")]
        [SerializeField]
        private PlayerHandView _playerHand;
        [SerializeField]
        private PlayerHandView _opponentHand;

        [Header("Determinant:")]
        [SerializeField]
        private DeterminantPanel _determinantPanel;

        [Header("NickName and HP Infos:")]
        [SerializeField]
        private PlayerInfoController _playerInfo;
        [SerializeField]
        private PlayerInfoController _opponentInfo;

        [Header("Dragging:")]
        [SerializeField]
        private CardDragController _dragController;
        [SerializeField]
        private HandDeckView _playerCardsHolder;

        /// <summary>
        /// Views of the cards now on the two spots. They are replaced each round and destroyed in
        /// PreparingForNewRound.
        /// </summary>
        private CardMiniUI _opponentCardView;
        private CardMiniUI _playerCardView;

        //-----------------

        private Game Game
        {
           // Resolved from App on every access, so Battle and everything that uses it need a Game
           // to be running.
           get { return App.instance() as Game; }
        }

        private Battle Battle
        {
           get { return Game.Room.Battle; }
        }

        public void Init(BattleModeType modeType)
        {
            // Binds both hands and info panels to the Battle's players, so the Battle must exist
            // before Init.
            _playerHand.init(Battle.Player);
            _playerInfo.Init(Battle.Player);
            _opponentHand.init(Battle.Opponent);
            _opponentInfo.Init(Battle.Opponent);
        }

        public void PreparingOpponentCardForBattle(Action callback)
        {
            // Stops a second opponent card from being pulled while the current one still exists.
            if (_opponentCardView != null)
            {
                Debug.LogError("WTF? Player One allready fixed Player Two's code O_o");
                return;
            }

            // A random card view stands for the opponent's card until ShowOpponentCard gives it
            // the real card.
            _opponentCardView = _opponentHand.pullRandomCard();
            PreparingCardForBattle(_opponentCardView, _opponentDeck,callback);
        }

       

        public void PreparingPlayerCardForBattle(CardMiniUI cardUI, Action callback)
        {
            _playerCardView = cardUI;

            // The card is reported to Battle, and through it to the server, before the move
            // animation starts.
            Battle.playCard(_playerCardView.Card);

            _playerDeck.HideNeedPutCardEffect();
            PreparingCardForBattle(cardUI, _playerDeck,callback);
        }

        public void PreparingForNewRound(DeterminantTypes determinant)
        {
            _determinantPanel.showMainRoundDeterminant(determinant);
            _determinantPanel.UpdateProgress(Battle);
                     
            // Removes last round's two card views, with their tweens, before the player can drag a
            // new card.
            DestroyCard(_opponentCardView);
            DestroyCard(_playerCardView);

            _dragController.IsDragEnabled = true;
            _playerCardsHolder.ShowForCardSelecting();
            _playerDeck.ShowNeedPutCardEffect();
        }

        public void PlaceCardsOnDeck(RENVARELCard opponentCard)
        {
            ShowOpponentCard(opponentCard);
            ShowPlayerCard();
        }

        public void ResolveRound(Action onAnimEndedCallback)
        {
            // Must run after Battle.performRoundBattle so that RoundWinner and hp already hold
            // this round's result.
            DeterminantTypes determinant = (DeterminantTypes)Battle.Determinant;

            _determinantPanel.playDeterminantEffect(determinant,
                () => { 
                        PlayWinAndHealthAnim(onAnimEndedCallback);
                    });

            // Both spots show the compared stat after 0.4 s. The win and hp animation waits for
            // the determinant effect's callback.
            float delay = 0.4f;
            _playerDeck.ShowMainDeterminantStat(determinant,delay);
            _opponentDeck.ShowMainDeterminantStat(determinant,delay);
        }

        public void UpdateCards()
        {
            _playerHand.updateCardsOnHand();
            _opponentHand.updateCardsOnHand();
        }


      

        private void ShowOpponentCard(RENVARELCard opponentCard)
        {
            // Dragging stops once the opponent's card is revealed. The Battle is told first, then
            // the view shows the real card.
            _dragController.IsDragEnabled = false;
            Battle.onOpponentPlayed(opponentCard);
            _opponentCardView.Card = opponentCard;
        }

        private void ShowPlayerCard()
        {
            _playerHand.removeCard(_playerCardView);
        }

        private void PlayWinAndHealthAnim(Action onAnimEndedCallback)
        {
            RoundResult roundResult;   

            // No round winner counts as a draw. Only a win plays a spot effect.
            if (Battle.RoundWinner == Battle.Player)
            {
                roundResult = RoundResult.PlayerWin;
            }
            else if (Battle.RoundWinner == Battle.Opponent)
            {
                roundResult = RoundResult.OpponentWin;
            }
            else
            {
                roundResult = RoundResult.Draw;
            }
            
            
            // Определяет дальнешую судьбу карты по результатам раунда     >>>>>>>>>
            if (roundResult == RoundResult.PlayerWin)
            {
                _playerDeck.PlayWinEffect();
            }
            else if (roundResult == RoundResult.OpponentWin)
            {
                _opponentDeck.PlayWinEffect();
            }

            Game.Instance.onEvent(determineSound(roundResult));
            // Each info panel still shows the old hp here, so UpdateHealth can compute the change.
            UpdateHealth(_opponentInfo, Battle.Opponent, _opponentDeck);
            UpdateHealth(_playerInfo, Battle.Player, _playerDeck);
            StartCoroutine(WaitShowResult(onAnimEndedCallback));            
        }

        private IEnumerator WaitShowResult(Action callback)
        {
            // The wait uses real time, so it is not affected by Time.timeScale. The callback runs
            // 3.5 s after the hp update.
            yield return new WaitForSecondsRealtime(3.5f);
            ActionUtils.SafeRaise(callback);
        }

        private SoundEventType determineSound(RoundResult result)
        {
            switch (result)
            {
                case RoundResult.PlayerWin: return SoundEventType.ROUND_WIN;
                case RoundResult.OpponentWin: return SoundEventType.ROUND_LOSE;
                case RoundResult.Draw: return SoundEventType.ROUND_DRAW;
            }
            
            // Reached only for a value outside the three enum members.
            throw new InvalidOperationException();
        }

        private void UpdateHealth(PlayerInfoController infoController, BattlePlayer player, CardSpotView cardSpot)
        {
            // Example: the panel shows 10 and the player now has 9, so the spot plays a -1 effect
            // and the panel is set to 9. The difference must be taken before SetHP.
            int changeHP = player.hp - infoController.GetHP();
            cardSpot.PlayHealthChangeEffect(changeHP);

            infoController.SetHP(player.hp);
        }
        //-----------------

        private void DestroyCard(CardViewBase card)
        {
            if (card != null)
            {
                // The card's tweens, which run on its transform, are stopped before it is destroyed.
                DOTween.Kill(card.transform, false);
                Destroy(card.gameObject);
            }
        }

        #region Card Battle Buttons
        //------
        public void playOpponentCardDisappear()
        {
            // These button methods use the current card views, which must already be set this
            // round.
            _opponentDeck.ShowDisappearEffect(_opponentCardView, null);

        }

        public void playOpponentBattleStats()
        {
            _opponentDeck.ShowBattleStats(_opponentCardView.Card, null);
        }
        public void playPlayerBattleStats(Action callback)
        {
            _playerDeck.ShowBattleStats(_playerCardView.Card, callback);

        }

        public void playPlayerCardDisappear(Action callback)
        {
            _playerDeck.ShowDisappearEffect(_playerCardView, callback);

        }

        public void showPlayerYoutuberEmotionVideo(EmotionVideo video, Action callback = null)
        {
            _playerDeck.ShowYoutuberEmotionVideo(video, callback);
        }

        public void showOpponentYoutuberEmotionVideo(EmotionVideo video, Action callback = null)
        {
            _opponentDeck.ShowYoutuberEmotionVideo(video, callback);
        }
        public void showOpponentYoutuberSprite()
        {
            _opponentDeck.ShowYoutuberSprite(_opponentCardView.Card, null);

        }
        public void hideOpponentYoutuberSprite()
        {
            _opponentDeck.Hide();
        }

        public void showPlayerYoutuberSprite(Action finishEvent)
        {
            _playerDeck.ShowYoutuberSprite(_playerCardView.Card, finishEvent);

        }
        public void hidePlayerYoutuberSprite()
        {
            _playerDeck.Hide();
        }
        #endregion //Card battle buttons


        //// Навигация по возникновению карты с колоды и в ее положение  
        private void PreparingCardForBattle(CardMiniUI cardUI, CardSpotView spot, Action callback)
        {
            // The callback runs only after the card reaches its spot, together with the PUT_CARD
            // sound.
            cardUI.MoveToTarget(spot.CardTransform, (card) =>
            {
                Game.onEvent(SoundEventType.PUT_CARD);
              
                ActionUtils.SafeRaise(callback);
            });

            // After a 1 s delay, the card swings along local Z toward -8 over 3 s per leg, for 30
            // yoyo loops. DestroyCard kills this tween through the transform.
            cardUI.transform.DOLocalMoveZ(-8, 3).SetDelay(1).SetEase(Ease.OutExpo).SetLoops(30, LoopType.Yoyo);
        }

      
        private void OnEnable()
        {
            // Handlers are attached only while the component is enabled and are removed in
            // OnDisable.
            _playerHand.UICardCreated += OnCardCreated;     
            _dragController.CardDragEvent += OnCardDragEvent;
        }

        private void OnDisable()
        {
            _playerHand.UICardCreated -= OnCardCreated;
            _dragController.CardDragEvent -= OnCardDragEvent;
        }

        private void OnCardDragEvent(CardDragEventType eventType)
        {

            Debug.Log("Drag event:" + eventType);
            // Returning a card to the hand shows the holder again, and dropping it on the spot
            // hides it. Other event types change nothing.
            if (eventType == CardDragEventType.ReturnToHand)
            {
                _playerCardsHolder.ShowForCardSelecting();
            }
            else if (eventType == CardDragEventType.PutToDeck)
            {
                _playerCardsHolder.HideForCardSelecting();
            }
        }

        private void OnCardCreated(CardMiniUI cardUI)
        {
            // Each new card view in the player's hand is registered with the drag controller so it
            // can be dragged.
            _dragController.OnAddCard(cardUI);
        }

        public PlayerHandView PlayerHandView
        {
            get { return _playerHand; }
        }
    }
}
