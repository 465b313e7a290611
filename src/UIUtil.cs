/*
 * Extension methods that wire UI controls so a button click or toggle change also plays the game's
 * feedback sound. After init has stored the Game, AddListener registers the sound handler next to
 * the caller's action, and RemoveListener takes both off again. While game is null, only the
 * caller's action is wired.
 */
using UnityEngine;
using UnityEngine.UI;

public static class UIUtil
{
    static Game game;

    public static void init(Game game)
    {
        UIUtil.game = game;
    }

    public static void AddListener(this Button button, UnityEngine.Events.UnityAction action)
    {
        Button.ButtonClickedEvent buttonEvent = button.onClick;

        // The sound handler is added before the action, so on a click it runs first.
        if (game != null)
            buttonEvent.AddListener(new UnityEngine.Events.UnityAction(game.SoundFactory.onButtonClick));

        buttonEvent.AddListener(action);
    }

    public static void RemoveListener(this Button button, UnityEngine.Events.UnityAction action)
    {
        Button.ButtonClickedEvent buttonEvent = button.onClick;

        // A new delegate for the same target and method compares equal to the one added earlier,
        // so this removes that handler.
        if (game != null)
            buttonEvent.RemoveListener(new UnityEngine.Events.UnityAction(game.SoundFactory.onButtonClick));

        buttonEvent.RemoveListener(action);
    }

    public static void AddListener(this Toggle toggle, UnityEngine.Events.UnityAction<bool> action)
    {
        Toggle.ToggleEvent toggleEvent = toggle.onValueChanged;

        // For toggles the order is reversed: the caller's action is added first and runs before
        // the sound.
        toggleEvent.AddListener(action);

        if (game != null)
            toggleEvent.AddListener(new UnityEngine.Events.UnityAction<bool>(game.SoundFactory.onToggleChanged));
    }

    public static void RemoveListener(this Toggle toggle, UnityEngine.Events.UnityAction<bool> action)
    {
        Toggle.ToggleEvent toggleEvent = toggle.onValueChanged;

        toggleEvent.RemoveListener(action);

        if (game != null)
            toggleEvent.RemoveListener(new UnityEngine.Events.UnityAction<bool>(game.SoundFactory.onToggleChanged));
    }
}
