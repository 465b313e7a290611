/*
 * Runs the lobby part of the tutorial with a single fader created from the StageIntro prefab under
 * the given parent. StageOne and StageTwo each set the localized text, a top arrow, a width of 250
 * and a point anchor at the centre, 60% up, then show the fader and the tooltip; StageThree
 * instead opens the after-tutorial dialog.
 */
using game.UI.tooltip;
using game.UI.dialogs;
using UnityEngine;

namespace game.tutorial.tooltip
{
    public class LobbyTooltip : TutorialTooltip
    {
        private GameObject _faderIntro;

        public LobbyTooltip(GameObject tooltip, RectTransform faderParent) : base(tooltip)
        {
            _faderIntro = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageIntro"), faderParent);

            _faders.Add(_faderIntro);
            DeactivateFaders();
            SetFadersAsFirst();
        }

        /// <summary>
        /// Unlike the battle stages, these do not call DeactivateFaders first; with only one fader,
        /// showing it is all that is needed.
        /// </summary>
        public void StageOne()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_17"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.TOP);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 250);

            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            _faderIntro.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        public void StageTwo()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_18"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.TOP);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 250);

            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            _faderIntro.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Leaves the tooltip and fader as StageTwo left them; Hide from the base class is what
        /// turns them off.
        /// </summary>
        public void StageThree()
        {
            Game.Instance.UIManager.OpenDialog<AfterTutorialDialogController>();
        }
    }
}
