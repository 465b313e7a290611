/*
 * Carries no payload. Performing it opens the error dialog with the localized battle-end error
 * text, then leaves the battle through the navigator.
 */
namespace game.battle.events.serverEvents
{
	using com.galmetia.app.common;
	using com.galmetia.utils.serialization;
	using game.UI;

	public class BattleEndedWithError : BattleEvent
	{
		private const string BATTLE_END_ERROR_KEY= "Battle/BATTLE_END_ERROR";

		public BattleEndedWithError() : base()
		{
			_type = BattleEvents.BATTLE_ENDED_WITH_ERROR;
		}

		public override void deserialize(Pack pack)
		{
			//nothing to do
		}

		public override void perform()
		{
			// Needs the running App instance to be a Game, since the as cast gives null otherwise.
			Game game = App.instance() as Game;
			ErrorDialogController errorDialog = game.UIManager.OpenDialog<ErrorDialogController>();
			errorDialog.setErrorText(I2.Loc.LocalizationManager.GetTranslation(BATTLE_END_ERROR_KEY));
			_battleNavigator.exit();
		}
	}
}
