using core.common.player;
using UnityEngine;
using I2.Loc;

using com.galmetia.utils.serialization;


using game;
using game.tutorial;
using game.utils;


namespace game.player{
    /// <summary>
    /// Adds the tutorial-finished flag to the player data.
    /// </summary>
    public class TutorialPlayer : StatPlayer {
        private bool _isTutorialFinished;

        public TutorialPlayer() : base() {
        }

        public override void deserialize(Pack pack) {
            // The flag is read right after the base fields and before RENVARELPlayer's fields, which
            // matches the server's field order.
            base.deserialize(pack);
            this._isTutorialFinished = pack.getBoolean();
        }

        public bool isTutorialFinished {
            get { return this._isTutorialFinished; }
            set { this._isTutorialFinished = value; }
        }
    }
}
