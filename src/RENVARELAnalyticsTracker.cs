/*
 * Builds one analytics event object per tracked game moment and forwards it through send to the
 * running app's SDK aggregator. A single instance, created eagerly, is reached through Instance.
 * Each public method fills the fields of its own event type from its arguments and calls send, so
 * callers never touch the aggregator directly. When the app is not an ExtendedApp or has no
 * aggregator, send drops the event without error.
 */
using com.galmetia.app.common;
using core.common.app;

/// <summary>
/// Builds each analytics event of the game and hands it to the app's SDK aggregator.
/// </summary>
public class RENVARELAnalyticsTracker
{
    /// <summary>
    /// Initialized with the class, so every caller shares this one tracker and Instance needs no
    /// null check.
    /// </summary>
    private static readonly RENVARELAnalyticsTracker _instance = new RENVARELAnalyticsTracker();

    public static RENVARELAnalyticsTracker Instance
    {
        get { return _instance; }
    }

    private void send(AnalyticsEvent analyticsEvent)
    {
        // The as cast yields null when App.instance() is not an ExtendedApp; that case, like a
        // missing aggregator, discards the event silently.
        var app = App.instance() as ExtendedApp;
        if (app != null && app.SdksAggregator != null)
        {
            app.SdksAggregator.logEventWithData(analyticsEvent);
        }
    }

    /// <summary>
    /// Unlike the other trackers, this one takes an event the caller has already built and only
    /// stamps the elapsed time on it before sending.
    /// </summary>
    public void LoadGameTracker(LoadGameAnalyticsEvent analyticsEvent, double timePassedFromStart)
    {
        analyticsEvent.TimePassedFromStart = timePassedFromStart;
        send(analyticsEvent);
    }

    public void LoadDataFinishedTutorialTracker(double timePassed)
    {
        send(new LoadDataFinishedAnalyticsEvent { TimePassed = timePassed });
    }

    public void LoginTracker(string actionType)
    {
        send(new LoginAnalyticsEvent { ActionType = actionType });
    }

    public void OpenSettingsTracker(string actionType)
    {
        send(new OpenSettingAnalyticsEvent { ActionType = actionType });
    }

    public void ShopTracker(string shopTab)
    {
        send(new ShopAnalyticsEvent { ShopTab = shopTab });
    }

    public void DeckEditorTracker(string actionType)
    {
        send(new DeckEditorAnalyticsEvent { ActionType = actionType });
    }

    /// <summary>
    /// All three ids travel in one event, each in its own fixed slot.
    /// </summary>
    public void OpenPackTracker(string cardOneClassId, string cardTwoClassId, string cardThreeClassId)
    {
        send(new OpenCardPacksAnalyticsEvent
        {
            CardOneClassId = cardOneClassId,
            CardTwoClassId = cardTwoClassId,
            CardThreeClassId = cardThreeClassId
        });
    }

    public void OpenFragmentChestTracker(string openedTime, string openedPurchase, string reward, long coinsReward)
    {
        send(new OpenFragmentChestAnalyticsEvent
        {
            OpenedTime = openedTime,
            OpenedPurchase = openedPurchase,
            Reward = reward,
            CoinsReward = coinsReward
        });
    }

    /// <summary>
    /// The single converted card id goes into the event's CardOneClassId slot.
    /// </summary>
    public void FragmentsConvertedTracker(string cardClassId)
    {
        send(new FragmentsConvertedAnalyticsEvent { CardOneClassId = cardClassId });
    }

    public void BattleSequenceTracker(long pvpBattleAmount)
    {
        send(new BattleSequenceAnalyticsEvent { PvPBattleAmount = pvpBattleAmount });
    }

    public void BattlePracticeTracker(bool win, double duration)
    {
        send(new BattlePracticeAnalyticsEvent { Win = win, Duration = duration });
    }

    public void BattlePvpTracker(long matchMakingTime, bool opponentPlayer, bool win, bool concede, double duration)
    {
        send(new BattlePvpAnalyticsEvent
        {
            MatchMakingTime = matchMakingTime,
            OpponentPlayer = opponentPlayer,
            Win = win,
            Concede = concede,
            Duration = duration
        });
    }

    public void PlayerProfileLoginTracker(long playerId, long battleAmount, long moneySpentCents, long cardsAmountInInventory)
    {
        send(new PlayerProfileLoginAnalyticsEvent
        {
            PlayerId = playerId,
            BattleAmount = battleAmount,
            MoneySpentCents = moneySpentCents,
            CardsAmountInInventory = cardsAmountInInventory
        });
    }

    /// <summary>
    /// Each tutorial tracker from here on sends its own event type carrying only the elapsed time
    /// it is given.
    /// </summary>
    public void StartTutorialTracker(double timePassed)
    {
        send(new StartTutorialAnalyticsEvent { TimePassed = timePassed });
    }

    public void PlayFirstCardStartTutorialTracker(double timePassed)
    {
        send(new PlayFirstCardTutorialAnalyticsEvent { TimePassed = timePassed });
    }

    public void PlaySecondCardStartTutorialTracker(double timePassed)
    {
        send(new PlaySecondCardTutorialAnalyticsEvent { TimePassed = timePassed });
    }

    public void PlayThirdCardStartTutorialTracker(double timePassed)
    {
        send(new PlayThirdCardTutorialAnalyticsEvent { TimePassed = timePassed });
    }

    public void FinishTutorialTracker(double timePassed)
    {
        send(new FinishTutorialAnalyticsEvent { TimePassed = timePassed });
    }
}
