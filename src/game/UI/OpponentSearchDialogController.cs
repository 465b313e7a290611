/*
 * Shows a dialog while a multiplayer opponent is searched for. Start wires the buttons, sets the
 * title and creates a connection controller that starts the search, and Update ticks that
 * controller every frame. The controller reports back through onStatus, which retitles the dialog
 * or closes it. Either button cancels the search, closes the dialog and raises a menu sound event,
 * and _wasClosed, set in OnClose, turns later status reports into no-ops.
 */
using game.UI.dialogs;
using game.battle.connection;
using I2.Loc;
using com.galmetia.app.common;
using game.scenes;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI {
	public sealed class OpponentSearchDialogController : dialogs.UIDialogController, IBattleConnectionListener
	{
		[SerializeField] private Button _cancelButton;
        [SerializeField] private Button _closeButton;
		[SerializeField] TextMeshProUGUI _title;

		/// <summary>
		/// Set in OnClose; onStatus checks it so reports arriving after closing neither retitle nor
		/// close again.
		/// </summary>
		private bool _wasClosed;
		
		MultiplayerBattleConnectionController _connectionController;
		
		protected override void Start()
		{
			subscribeButtons();
			_title.text = LocalizationManager.GetTranslation("Battle/FINDING_OPPONENT");
			
			// The dialog passes itself as listener, so the controller's status reports arrive in
			// onStatus below.
			_connectionController = new MultiplayerBattleConnectionController(this);
			_connectionController.findOpponent();
		}

		protected override void Update()
		{
			base.Update();
			// Relies on Start having created _connectionController before the first Update.
			_connectionController.tick();
		}
		
		private void subscribeButtons()
		{
			UIUtil.AddListener(_cancelButton, onCancelButtonClicked);
			// Both buttons share one handler, so closing with either one also cancels the search.
			UIUtil.AddListener(_closeButton, onCancelButtonClicked);
		}

		private void unsubscribeButtons()
        {
			UIUtil.RemoveListener(_cancelButton, onCancelButtonClicked);
			UIUtil.RemoveListener(_closeButton, onCancelButtonClicked);
		}

		private void onCancelButtonClicked()
		{
			// The search is canceled before Close; once OnClose sets _wasClosed, any late status
			// report is ignored.
			_connectionController.onSearchCanceled();
			Close();
			
			Game game = App.instance() as Game;
			game.onEvent(SoundEventType.GO_MENU);
		}
		
		protected override void OnDestroy()
		{
			// Removes exactly the handlers added in subscribeButtons.
			unsubscribeButtons();
		}

		/// <summary>
		/// Searching, returning and waiting only change the title. A created room or an error
		/// closes the dialog, and other values are ignored.
		/// </summary>
		public void onStatus(int status)
		{
			// Stops, for example, an ERROR_OCCURRED report arriving after a cancel from calling
			// Close a second time.
			if(_wasClosed) return;
				
			switch(status) 
			{
				case BattleConnectionStatus.SEARCHING_OPPONENT:
					_title.text = LocalizationManager.GetTranslation("Battle/FINDING_OPPONENT");
					break;
				case BattleConnectionStatus.RETURNING_TO_SEARCH_OPPONENT:
					_title.text = LocalizationManager.GetTranslation("Battle/RETURNING_OPPONENT");
					break;
				case BattleConnectionStatus.WAITING_OPPONENT:
					_title.text = LocalizationManager.GetTranslation("Battle/WAITING_OPPONENT");
					break;
				case BattleConnectionStatus.ROOM_CREATED:
				case BattleConnectionStatus.ERROR_OCCURRED:
					Close();
					break;
			}
		}

		protected override void OnClose()
		{
			base.OnClose();

			_wasClosed = true;
		}
	}
}
