/*
 * Drives the lobby through the shared GameFixture. Each UI test enters the lobby and sends
 * scripted input through Do, such as clicks, drags, key presses and waits. It then checks visible
 * texts, scene objects and the in-memory player. Several tests confirm that a change reached the
 * server: they log in again through Login and compare the fresh player with the one held in
 * memory. The deck-limit and analytics tests call game code directly, without the UI.
 */
using System.Collections.Generic;
using core.online.auth.key;
using game.actions;
using game.card;
using game.deck;
using game.scenes;
using game.UI;
using game.UI.dialogs;
using game.ui.lobby;
using TMPro;
using UnityEngine;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// xUnit runs classes of one collection one after another, so tests from different classes
    /// never drive the shared game at the same time.
    /// </summary>
    [Collection("Game")]
    public class LobbyTests
    {
        private readonly GameFixture _game;

        public LobbyTests(GameFixture game)
        {
            _game = game;
            // xUnit builds a new instance for every test, so every test first steps the game until
            // a logged-in player exists, failing if StepUntil gives up at its limit of 10.
            Assert.True(_game.StepUntil(() => Game.Instance.player != null, 10));
        }

        [Fact]
        public void TheTopPanelShowsThePlayerAndOpensTheShopWithTheCataloguesPacks()
        {
            var player = _game.EnterLobby();
            Assert.Equal(player.username, GameFixture.Text("playerName"));
            Assert.Equal("Rank 30", GameFixture.Text("rankPointsText"));
            Assert.Equal("100", GameFixture.Text("coinsField"));

            // The wait after each click lets the shop screen finish opening before its texts are
            // read.
            _game.Do("click shop", "wait 0.2");

            // The top panel's shop opens on the coins tab.
            Assert.Equal(Screens.Shop, Object.FindObjectOfType<ScreensController>().CurrentScreenType);
            Assert.Equal("600", GameFixture.Text("CoinPack2/coinsAmountText"));
            Assert.False(GameFixture.Shown("CardPack0"));
            // Switching to the card packs tab hides the coin packs, which the last assertion
            // checks.
            _game.Do("click cardPacksToggle", "wait 0.1");
            Assert.Equal("$0.99", GameFixture.Text("CardPack0/priceText"));
            Assert.False(GameFixture.Shown("CoinPack2"));
        }

        [Fact]
        public void AChestUnlocksThenOpensNowForThePriceOfItsTimeLeft()
        {
            var player = _game.EnterLobby();
            Assert.True(GameFixture.Shown("lockedChestState/label"));

            // Clicking the locked chest opens its dialog, and openButton starts the unlock, so the
            // chest label moves to the waiting state.
            _game.Do("click Chest0/clickButton", "click openButton", "wait 0.3");
            Assert.True(GameFixture.Shown("waitingUnlockChestState/label"));
            int price = player.getChest(0).getUnlockPrice();
            // The price follows the time still left, and the game steps on between the click and
            // this read, so one value would be too strict; hence the range 24 to 25.
            Assert.InRange(price, 24, 25);

            _game.Do("click Chest0/clickButton", "wait 0.1");
            // The open-now text ends with a space and the price, e.g. " 25" for a price of 25.
            Assert.EndsWith(" " + price, GameFixture.Text("openNowText"));
            // Paying the price opens the chest at once; nextButton then steps past the reward so
            // the chest's state can be checked.
            _game.Do("click openNowButton", "wait 0.3", "click nextButton", "wait 0.1");

            Assert.False(GameFixture.Shown("waitingUnlockChestState/label"));
            Assert.NotEmpty(player.GetFragments());
            int coins = player.Coins;
            // The coins must differ from 100 after paying, and a fresh login must return the same
            // amount, which shows the server stored it.
            Assert.NotEqual(100, coins);
            Assert.Equal(coins, _game.Login().Coins);
        }

        [Fact]
        public void APackDroppedOnTheDropAreaOpensIntoThreeNewCards()
        {
            var player = _game.EnterLobby();
            int cards = player.cards.Count;

            // The screen opens on the packs tab; the fragments tab hides the pack, a second press keeps it.
            _game.Do("click OpenPacksItem/button", "wait 0.2", "click fragmentsToggle", "click fragmentsToggle", "wait 0.1");
            Assert.False(GameFixture.Shown("cardPackDraggableItem"));
            Assert.False(GameFixture.Shown("buyPackButton"));
            // The long wait covers the drag onto the drop area and the pack's opening, after which
            // the open dialog must exist.
            _game.Do("click packsToggle", "wait 0.1", "drag cardPackDraggableItem dropArea", "wait 3");

            var dialog = Object.FindObjectOfType<OpenCardPackDialogController>();
            Assert.NotNull(dialog);
            // Opening adds exactly three cards to the player's list.
            Assert.Equal(cards + 3, player.cards.Count);
            Assert.Equal(0, player.AmountOfCardPacks);

            // The done button fades in only once the last card has finished its one-second turn.
            _game.Do("click rotateCardButton", "click rotateCardButton#2", "click rotateCardButton#3");
            // Field reads the dialog's private canvas group by name; its alpha is still 0 right
            // after the third turn starts.
            Assert.Equal(0, GameFixture.Field<CanvasGroup>(dialog, "_doneButtonGroup").alpha);
            _game.Do("wait 2");
            Assert.Equal(1, GameFixture.Field<CanvasGroup>(dialog, "_doneButtonGroup").alpha);
            // A fresh login sees the same three extra cards, so they were saved on the server.
            Assert.Equal(cards + 3, _game.Login().cards.Count);
        }

        [Fact]
        public void TheOpeningsAnalyticsTakeAChestWithoutFragmentsAndAPackOfOneCard()
        {
            // An empty fragment set gives an empty reward string. The two calls below pass if
            // neither an empty pack nor a one-card pack throws.
            Assert.Equal("", ActionFactory.openChest.getStringReward(new HashSet<game.chest.CardFragment>()));
            var pack = new game.actions.pack.OpenPackAction();
            pack.analyticsTrackOpenPack(new com.quarevex.VGVector<RENVARELCard>());
            pack.analyticsTrackOpenPack(new com.quarevex.VGVector<RENVARELCard> { new RENVARELCard(1, 1) });
        }

        [Fact]
        public void TheDeckBuilderRemovesAndAddsCardsOnTheServer()
        {
            _game.EnterLobby();
            _game.Do("click MyDeckItem/button", "wait 0.3");
            // The deck starts full at 20 of 20 cards.
            Assert.Equal("20/20", GameFixture.Text("cardsInDeckCount"));

            // Each tab shows its own parts only.
            Assert.True(GameFixture.Shown("videosToggle"));
            Assert.False(GameFixture.Shown("craftButton"));
            _game.Do("click craftToggle", "wait 0.1");
            Assert.True(GameFixture.Shown("craftButton"));
            Assert.False(GameFixture.Shown("videosToggle"));
            _game.Do("click inventoryToggle", "wait 0.1");
            // Going back to the inventory tab turns the craft toggle off again.
            Assert.False(Player.TextScreen.Find("craftToggle").GetComponent<UnityEngine.UI.Toggle>().isOn);

            // A filter rebuilds the collection and the deck list, whose old items go.
            _game.Do("click videosToggle", "wait 0.1");
            // The private deck list holds one child per deck card. A count of 20 after the filter
            // shows that rebuilding replaced the old items instead of adding to them.
            var deckList = GameFixture.Field<RectTransform>(Object.FindObjectOfType<game.deckBuilder.DeckBuilderScreenController>(), "_contentDeckTrans");
            Assert.Equal(20, deckList.childCount);

            // Clicking a deck item takes that card out. A fresh login shows the server's deck at
            // 19 cards as well.
            _game.Do("click deckPrefab(Clone)", "wait 0.3");
            Assert.Equal("19/20", GameFixture.Text("cardsInDeckCount"));
            Assert.Equal(19, _game.Login().currentDeck.Cards.Count);
        }

        [Fact]
        public void ADeckRefusesTheCardThatBreaksALimit()
        {
            // Builds a deck from card types, giving serials 1, 2, 3 and so on. Every add must
            // return OK, so a bad setup fails here rather than at the check that follows.
            CardDeck Deck(params int[] types)
            {
                var deck = new CardDeck();
                long serial = 0;
                foreach (var type in types)
                    Assert.Equal(DeckResponseCode.OK, deck.AddCard(new RENVARELCard(type, ++serial)));
                return deck;
            }

            var full = Deck(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20);
            // Twenty cards fill the deck, so any 21st card gets CARDS_IN_DECK_LIMIT whatever its
            // type.
            Assert.Equal(DeckResponseCode.CARDS_IN_DECK_LIMIT, full.isCardAllowed(new RENVARELCard(21, 99)));
            // Ten cards whose determinant is the videos.
            var videos = Deck(1, 4, 7, 10, 13, 16, 19, 22, 1, 4);
            Assert.Equal(DeckResponseCode.DETERMINANT_IN_DECK_LIMIT, videos.isCardAllowed(new RENVARELCard(7, 99)));
            // Deck(1, 2) accepts both adds, but another type-1 card is refused with
            // YOUTUBERS_IN_DECK_LIMIT.
            Assert.Equal(DeckResponseCode.YOUTUBERS_IN_DECK_LIMIT, Deck(1, 2).isCardAllowed(new RENVARELCard(1, 99)));
            // Skill 1 is on cards 1 and 20.
            Assert.Equal(DeckResponseCode.SKILL_IN_DECK_LIMIT, Deck(1, 20, 1).isCardAllowed(new RENVARELCard(20, 99)));
        }

        [Fact]
        public void TheStoreDeclinesAPurchaseAndTheServerRefusesAnUnpaidReceipt()
        {
            var player = _game.EnterLobby();
            _game.Do("click shop", "wait 0.2", "click CardPack1/buyButton", "wait 0.3");
            Assert.Equal(1, player.AmountOfCardPacks);

            // The receipt's payload is an empty JSON object. The refusal must reach the error
            // dialog, and a fresh login must still show one pack, so nothing was granted.
            ActionFactory.verifyGoogleReceiptAction.Verify(player.key, "{\"Store\":\"GooglePlay\",\"TransactionID\":\"1\",\"Payload\":\"{}\"}", true, "com.example.cardgame.pack_medium");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<ErrorDialogController>() != null, 10));
            Assert.Equal("The payment could not be verified.", GameFixture.Field<TextMeshProUGUI>(Object.FindObjectOfType<ErrorDialogController>(), "_errorText").text);
            Assert.Equal(1, _game.Login().AmountOfCardPacks);
        }

        [Fact]
        public void TheLeaderboardOpensAndTheCreditsCloseOnATap()
        {
            _game.EnterLobby();
            _game.Do("click leaderboardButton", "wait 0.1");
            Assert.NotNull(Object.FindObjectOfType<LeaderBoardController>());

            // The options dialog is opened straight through the UIManager; "wait 0" steps the game
            // once before its credits button is clicked.
            Game.Instance.UIManager.OpenDialog<OptionsDialogController>();
            _game.Do("wait 0", "click creditsButton", "wait 0.5");
            Assert.NotNull(Object.FindObjectOfType<CreditDialogController>());
            // Clicking the credits dialog's own object closes it.
            _game.Do("click CreditsDialog(Clone)", "wait 0.1");
            Assert.Null(Object.FindObjectOfType<CreditDialogController>());
        }

        [Fact]
        public void TheLeaveDialogThatASceneLoadClosedOpensAgainOnEscape()
        {
            _game.EnterLobby();
            // Escape in the lobby opens the accept dialog.
            _game.Do("key Escape", "wait 0.1");
            Assert.NotNull(Object.FindObjectOfType<AcceptDialogController>());

            // Reloading the lobby scene closes that dialog, and Escape must be able to open it
            // again afterwards.
            _game.LoadScene("LobbyScene");
            _game.Do("wait 0.3", "key Escape", "wait 0.1");
            Assert.NotNull(Object.FindObjectOfType<AcceptDialogController>());
            // The no button closes the dialog, so the lobby is left without it.
            _game.Do("click noButton", "wait 0.1");
        }

        [Fact]
        public void TheLobbyTutorialShowsItsPagesAndFinishesTheTutorialOnce()
        {
            var player = _game.EnterLobby(false);
            Assert.Equal("Open your chests to get new card fragments.", GameFixture.Text("tooltipPrefab(Clone)/text"));

            // One tap moves to the last page, which finishes the tutorial both in memory and, per
            // the fresh login, on the server.
            _game.Do("tap", "wait 0.2");
            Assert.Equal("Build your deck and start a battle!", GameFixture.Text("tooltipPrefab(Clone)/text"));
            Assert.True(player.isTutorialFinished);
            Assert.True(_game.Login().isTutorialFinished);
        }
    }
}
