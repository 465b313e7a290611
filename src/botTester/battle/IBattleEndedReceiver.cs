/*
 * Declares two callbacks for a battle: one when it ends, one on error.
 */
namespace botTester.battle
{
	public interface IBattleEndedReceiver
	{
		void onBattleEnd();
		void onError();
	}
}
