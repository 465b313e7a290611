/*
 * Command bases tied to a CardMiniUI. Card is assigned only after the base constructor has already
 * run OnStart, so OnStart sees Card as null. The selecting-state command has a protected
 * constructor and an empty OnStart.
 */
using System;
using game.battle.ui;

namespace game.controllers.cardController.commands
{
    public abstract class CardCommandBase : CommandBase
    {
        protected CardMiniUI Card { get; private set; }

        protected CardCommandBase(CardMiniUI card, Action callback) : base(callback)
        {
            Card = card;
        }
    }

    public class CardSelectingStateCommand : CardCommandBase
    {
        protected CardSelectingStateCommand(CardMiniUI card, Action callback) : base(card, callback)
        {
        }

        protected override void OnStart()
        {
        }
    }
}
