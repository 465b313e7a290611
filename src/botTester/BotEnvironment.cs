/*
 * Holds the state one bot shares across its steps: the logged-in player, the battle room, the
 * running script and an action factory. The constructor links the script back to this environment,
 * so each step the script starts receives it. TMain calls tick once per fixed update, and the
 * environment counts as completed once the script has run out of steps or something calls onFail.
 */
using System;
using game.player;
using game.battle;
using botTester.scripts;
using botTester.actions;
using game.card;
using core.common.player;

namespace botTester
{
    public class BotEnvironment
    {
        private RENVARELPlayer _player;
        private Room _room;
        private BotScript _script;
        private TActionFactory _actionFactory;
        private bool _isCompleted;

        public BotEnvironment(BotScript script)
        {   
            _script = script;
            _script.Environment = this;
            _actionFactory = new TActionFactory();
        }

        /// <summary>
        /// Failing only flags completion; TMain drops the environment on its next pass.
        /// </summary>
        public virtual void onFail()
        {
            _isCompleted = true;
            UnityEngine.Debug.LogError("onFail!!!");
        }

        public RENVARELPlayer player
        {
            get{ return _player; }
            set{ _player = value; }
        }

        public Room room
        {
            get{ return _room; }
            set{ _room = value; }
        }
        public BotScript script
        {
            get{ return _script; }
            set{ _script = value; }
        }

        public TActionFactory actionFactory
        {
            get{return _actionFactory; }
        }

        public bool isCompleted
        {
            get{ return _isCompleted; }
        }

        public void tick()
        {
            if(_script != null)
            {
                _script.tick();
                if(_script.isComplete())
                    _isCompleted = true;
            }
        }

    }
}
