/*
 * Applies one rating difference to a player and then refreshes the end-of-battle dialog from the
 * updated data.
 */
using DG.Tweening;
using game.player;
using game.UI.dialogs;

using UnityEngine.UI;

namespace game.ratings {
    public class RatingManager {
        private RENVARELPlayer _player;
        private RatingDataDifference _ratingDifference;

        public RatingManager(RENVARELPlayer player, RatingDataDifference ratingDifference) {
            _player = player;
            _ratingDifference = ratingDifference;
        }

        public void updateRating(EndBattleDialogController endBattleDialog) {
            // Stars and Rank are added as deltas, so 3 stars plus a difference of -1 gives 2.
            // LegendRating replaces the old value outright.
            _player.RatingData.Stars += _ratingDifference.Stars;
            _player.RatingData.Rank += _ratingDifference.Rank;
            _player.RatingData.LegendRating = _ratingDifference.LegendRating;

            // Runs after the fields change, so the dialog model is built from the new values.
            endBattleDialog.Model.init(_player);
        }
    }
}
