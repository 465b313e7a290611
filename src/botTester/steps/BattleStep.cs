/*
 * Plays the battle to its end. On start it turns off the step timeout, takes the battle from the
 * environment's room and plays a random card from the bot's hand. Each tick then advances the
 * battle until it reports ended, and the step is marked complete. A battle error fails the
 * environment through onFail.
 */
using UnityEngine;
using botTester.steps.stepBase;
using botTester.battle;
using game.battle;

namespace botTester.steps
{
	public class BattleStep: BotStep, IBattleEndedReceiver
	{
		private Battle _battle;

		public BattleStep () : base()
		{
		}

		public override void onFinish ()
		{
			base.onFinish ();
		}

		public override void onStart ()
		{
			base.onStart ();
            _canBeTimedOut = false;
			_battle = _environment.room.Battle;
			_battle.playCard(_battle.Player.hand.getRandomCard());
		}

		#region IBattleEndedReceiver implementation

		void botTester.battle.IBattleEndedReceiver.onBattleEnd ()
		{
			Debug.Log("BATTLE ENDED SUCCESSFULLY!!!");
			_complete = true;
		}

		void botTester.battle.IBattleEndedReceiver.onError ()
		{
			Debug.Log("BATTLE ENDED WITH_ERROR ^(!!!");
			onFail ();
		}

		#endregion

		public override void tick ()
		{
			base.tick ();
			if(!_battle.isBattleEnded())
				_battle.tick();
			else 
			{
                _complete = true;
                Debug.Log("BATTLE ENDED SUCCESSFULLY2!!!");
			}
		}
    }
}
