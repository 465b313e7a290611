/*
 * End-of-battle dialog that picks one of several state views from a model and routes that view's
 * next and restart buttons to a battle navigator. Callers set Model, call init with the navigator,
 * then call show. The chosen view is taken from _states by the value of the state enum.
 * hideCurrentState detaches the button handlers from the previous view, and OnDestroy also runs
 * it.
 */
using game.battle;
using game.battle.mode;
using game.battle.ui.winlosedialog;
using UnityEngine;
using game.player;
using com.quarevex;

namespace game.UI.dialogs
{
	public class EndBattleDialogController : UIDialogController
	{

		private int _currentTime = -1;
		public const int RATING_RESULT_SHOWING_TIME_MS = 2000;

		[SerializeField]
		private EndBattleDialogStateView[] _states;

		private EndBattleDialogStateView _currentState;
		private BattleNavigator _navigator;
		private EndBattleDialogModel _model;


		public EndBattleDialogModel Model
		{
			get { return _model; }
			set { _model = value; }
		}
		public int CurrentTime
		{
			get { return _currentTime; }
			set { _currentTime = value; }
		}

		public EndBattleDialogController()
		{
		}

		public void init(BattleNavigator navigator)
		{
			_navigator = navigator;
		}

		public void tick()
		{
			// Once more than 2000 ms have passed since CurrentTime, each tick selects and shows
			// the state again.
			if (VGSystem.getTimer() - _currentTime > RATING_RESULT_SHOWING_TIME_MS)
			{
				redraw();
			}

		}

		public void showCurrentState()
		{

			if (_model.IsTutorial || _model.IsPractice)
			{
				if (_model.IsDraw)
				{
					showState(EndBattleDialogStates.TutorialDraw);
				}
				else if (_model.IsWin)
				{
					showState(EndBattleDialogStates.TutorialWin);
				}
				else
				{
					showState(EndBattleDialogStates.TutorialLose);
				}
			}
			else
			{
				if (_model.IsDraw)
				{
					showState(EndBattleDialogStates.Draw);
				}
				else if (_model.IsWin)
				{
					showState(EndBattleDialogStates.Win);
				}
				else
				{
					showState(EndBattleDialogStates.Lose);
				}
			}
		}

		public void show()
		{
			hideCurrentState();

			showCurrentState();

			// The handlers go on whichever view showCurrentState just chose. The hide call above
			// has already detached them from the previous view.
			_currentState.NextButtonClicked += OnNextButtonClick;
			_currentState.RestartButtonClicked += OnRestartButtonClick;
		}

		public void redraw()
		{
			showCurrentState();
		}

		private void showState(EndBattleDialogStates state)
		{
			// The cast requires _states to be in the same order as EndBattleDialogStates. A null
			// entry leaves no view shown.
			_currentState = _states[(int)state];
			if (_currentState != null)
			{
				_currentState.show(_model);
			}
		}

		private void hideCurrentState()
		{
			if (_currentState != null)
			{
				_currentState.hide();

				_currentState.NextButtonClicked -= OnNextButtonClick;
				_currentState.RestartButtonClicked -= OnRestartButtonClick;

				_currentState = null;
			}
		}

		private void OnNextButtonClick()
		{
			_navigator.exit();
			Close();
		}

		private void OnRestartButtonClick()
		{
			_navigator.restart();
			Close();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			hideCurrentState();
		}



	}
}
