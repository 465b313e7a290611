/*
 * Takes the mulligan without dropping any cards. It asks the action factory for a mulligan with an
 * empty drop list; when that completes, every card in the bot's mulligan hand is drawn into its
 * hand and the step is marked complete.
 */
using botTester.steps.stepBase;
using game.battle.mulligan;
using game.card;
using System.Collections.Generic;
using game.battle;

namespace botTester.steps
{
	public class MulliganStep : BotStep, IMulliganController
	{
		public MulliganStep () : base ()
		{
		}

		public override void onStart ()
		{
			base.onStart ();
			_environment.actionFactory.mulliganDrop(this);
			
		}

		#region IMulliganController implementation

		System.Collections.Generic.List<RENVARELCard> IMulliganController.getCardsToDrop ()
		{
			return new List<RENVARELCard>();
		}

		void IMulliganController.onCompleteMulligan (int mulliganResult)
		{
            BattlePlayer player = _environment.room.battlePlayer;
			List<RENVARELCard> cards =  player.mulliganHand.getCards();
			foreach(RENVARELCard card in cards)
			{
				player.drawCard(card);
			}
			
			_complete =  true;
		
		}

		#endregion
	}
}
