/*
 * Snapshot of a battle's outcome and the player's rating for the end-of-battle dialog. The
 * constructor copies rank, stars and legend rating from the player's rating data through init,
 * stores the win and draw flags, and sets the tutorial or practice flag from the battle mode.
 */
using game.player;
using System;
using game.battle.mode;

namespace game.battle.ui.winlosedialog
{
    public class EndBattleDialogModel
    {
        private int _rank;
        private int _stars;
        private int _legendRating;

        public bool IsWin;
        public bool IsDraw;
        public bool IsTutorial;
        public bool IsPractice;

        public EndBattleDialogModel(RENVARELPlayer player, BattleModeType battleMode, bool isWin = false, bool isDraw = false)
        {
            init(player);

            IsWin = isWin;
            IsDraw = isDraw;

            // Only Tutorial and Single set a flag. Any other mode leaves both false, which makes
            // the dialog pick its regular win, draw or lose state.
            switch (battleMode)
            {
                case BattleModeType.Tutorial:
                    IsTutorial = true;
                    break;
                case BattleModeType.Single:
                    IsPractice = true;
                    break;
            }
        }

        public void init(RENVARELPlayer player)
        {
            _stars = player.RatingData.Stars;
            _rank = player.RatingData.Rank;
            _legendRating = player.RatingData.LegendRating;
        }

        public int Rank
        {
            get
            {
                return _rank;
            }
        }

        public int Stars
        {
            get
            {
                return _stars;
            }
        }

        public int LegendRating
        {
            get
            {
                return _legendRating;
            }
        }
    }
}
