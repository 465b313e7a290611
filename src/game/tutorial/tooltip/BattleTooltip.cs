/*
 * Drives the battle tutorial's tooltip and screen faders, one public method per tutorial stage.
 * The constructor instantiates nine fader prefabs from Resources under the given parent, registers
 * them in the base class's list, hides them and moves them to the front of the sibling order so
 * they draw beneath the parent's other children. Most stage methods set the tooltip's localized
 * text, arrow direction, size and anchor, then hide every fader, show one and show the tooltip, so
 * the last stage called decides which fader is visible. Stages keep no state of their own and the
 * caller chooses their order.
 */
using game.UI.tooltip;
using UnityEngine;

namespace game.tutorial.tooltip
{
    public class BattleTooltip : TutorialTooltip
    {
        /// <summary>
        /// One fader object per prefab, created once in the constructor and reused; the general,
        /// factors, HP-down and select-card faders each back more than one stage.
        /// </summary>
        private GameObject _faderStart;
        private GameObject _faderGeneral;
        private GameObject _faderInfo;
        private GameObject _faderFactors;
        private GameObject _faderSelectCard;
        private GameObject _faderPlayingFactor;
        private GameObject _faderHPDown;
        private GameObject _faderRateFactor;
        private GameObject _faderCardAbility;

        public BattleTooltip(GameObject tooltip, Transform faderParent) : base(tooltip)
        {
            // Resources.Load looks the path up under a Resources folder and returns null when
            // nothing is there, which makes Instantiate throw, so each prefab path must exist; the
            // parent argument places the copy under faderParent.
            _faderStart = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageStart"), faderParent);
            _faderGeneral = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageIntro"), faderParent);
            _faderPlayingFactor = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StagePlayingFactor"), faderParent);
            _faderSelectCard = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageSelectCard"), faderParent);
            _faderFactors = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageFactors"), faderParent);
            _faderInfo = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageInfo"), faderParent);
            _faderHPDown = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageHPDown"), faderParent);
            _faderRateFactor = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageRateFactor"), faderParent);
            _faderCardAbility = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/StageCardAbility"), faderParent);

            // The list order differs from creation order and it matters: SetFadersAsFirst walks
            // this list moving each fader to the first sibling position, so the last one added,
            // the card-ability fader, ends up first and the list order is reversed among the
            // siblings.
            _faders.Add(_faderStart);
            _faders.Add(_faderGeneral);
            _faders.Add(_faderPlayingFactor);
            _faders.Add(_faderSelectCard);
            _faders.Add(_faderFactors);
            _faders.Add(_faderHPDown);
            _faders.Add(_faderInfo);
            _faders.Add(_faderRateFactor);
            _faders.Add(_faderCardAbility);
            // All faders start hidden, so nothing is dimmed until a stage turns one on.
            DeactivateFaders();
            SetFadersAsFirst();
        }

        /// <summary>
        /// Shows only the start fader and hides the tooltip; text, size and anchors are left as an
        /// earlier stage set them.
        /// </summary>
        public void StageStart()
        {
            DeactivateFaders();
            _tooltipGObj.SetActive(false);
            _faderStart.SetActive(true);
        }

        /// <summary>
        /// Equal anchorMin and anchorMax pin the tooltip to one point, here the horizontal centre
        /// at 60% of the parent's height, and a zero anchoredPosition puts its pivot exactly there.
        /// Only the width is set to 250, so the height keeps whatever an earlier stage gave it, for
        /// example 120 after StageRateFactor.
        /// </summary>
        public void StageGreeting()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_1"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.TOP);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 250);
            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderGeneral.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Same layout and general fader as StageGreeting; only the localization key differs.
        /// </summary>
        public void StageLeadYou()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_2"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.TOP);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 250);
            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderGeneral.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Same layout and general fader as StageGreeting with the next text key.
        /// </summary>
        public void StageToDo()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_3"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.TOP);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 250);
            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderGeneral.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Same as StageGreeting apart from the text key.
        /// </summary>
        public void StageBasics()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_4"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.TOP);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 250);

            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderGeneral.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// From here on stages set both width and height, 210 by 100, here with the arrow pointing
        /// right and the anchor at 22% across and 53% up.
        /// </summary>
        public void StageFactors()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_5"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.RIGHT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.22f, 0.53f);
            _tooltipRectTrans.anchorMax = new Vector2(0.22f, 0.53f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderFactors.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Same size as StageFactors with its own fader, anchored higher at 62% of the height.
        /// </summary>
        public void StagePlayingFactor()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_6"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.RIGHT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.22f, 0.62f);
            _tooltipRectTrans.anchorMax = new Vector2(0.22f, 0.62f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderPlayingFactor.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Anchored at the centre of the parent with the arrow on the left side.
        /// </summary>
        public void StageSelectACard()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_7"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.LEFT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.5f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.5f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderSelectCard.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Arrow at the bottom, anchored at 42.5% across and 53.4% up; the HP-down fader shown here
        /// is also used by StageHPAgain and StageHPGained.
        /// </summary>
        public void StageHPDown()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_8"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.BOTTOM);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.425f, 0.534f);
            _tooltipRectTrans.anchorMax = new Vector2(0.425f, 0.534f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderHPDown.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Repeats the layout and fader of StageFactors with a different text key.
        /// </summary>
        public void StageNextFactor()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_9"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.RIGHT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.22f, 0.53f);
            _tooltipRectTrans.anchorMax = new Vector2(0.22f, 0.53f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);


            DeactivateFaders();
            _faderFactors.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Alongside StageHPAgain, the only stage with a height of 120 instead of 100.
        /// </summary>
        public void StageRateFactor()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_10"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.LEFT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 120);

            _tooltipRectTrans.anchorMin = new Vector2(0.22f, 0.53f);
            _tooltipRectTrans.anchorMax = new Vector2(0.22f, 0.53f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderRateFactor.SetActive(true);
            _tooltipGObj.SetActive(true);

        }

        /// <summary>
        /// Anchored toward the upper right, at 68% on both axes.
        /// </summary>
        public void StageCardAbility()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_11"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.LEFT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.68f, 0.68f);
            _tooltipRectTrans.anchorMax = new Vector2(0.68f, 0.68f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderCardAbility.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Shows the HP-down fader again at the StageHPDown anchor with a 120 height; if
        /// StageHPGained has run an odd number of times, the fader is still mirrored.
        /// </summary>
        public void StageHPAgain()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_12"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.BOTTOM);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 120);

            _tooltipRectTrans.anchorMin = new Vector2(0.425f, 0.534f);
            _tooltipRectTrans.anchorMax = new Vector2(0.425f, 0.534f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderHPDown.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Anchored a little right of the other HP stages, at 55% across.
        /// </summary>
        public void StageHPGained()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_13"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.RIGHT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.55f, 0.534f);
            _tooltipRectTrans.anchorMax = new Vector2(0.55f, 0.534f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            // Negating the x scale mirrors the fader horizontally; because it flips whatever scale
            // is current, a scale of 1 becomes -1 on the first call and 1 again on a second, and
            // nothing in this class flips it back for later HP stages.
            Transform t = _faderHPDown.transform;
            _faderHPDown.transform.localScale = new Vector3(-t.localScale.x, t.localScale.y, t.localScale.z);
            _faderHPDown.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Reuses the select-card fader and centred layout of StageSelectACard with its own text.
        /// </summary>
        public void StageSpecialAbilities()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_14"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.LEFT);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.5f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.5f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderSelectCard.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        public void StageInfo()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_15"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.LEFT);
            // Moves the tooltip's bottom corner to 10% along its bottom edge; no other stage
            // resets these anchors, so the change carries over to any stage shown afterwards.
            _tooltipCtrl.BottomCorner.rectTransform.anchorMin = new Vector2(0.1f, 0.0f);
            _tooltipCtrl.BottomCorner.rectTransform.anchorMax = new Vector2(0.1f, 0.0f);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 210);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);

            _tooltipRectTrans.anchorMin = new Vector2(0.195f, 0.31f);
            _tooltipRectTrans.anchorMax = new Vector2(0.195f, 0.31f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderInfo.SetActive(true);
            _tooltipGObj.SetActive(true);
        }

        /// <summary>
        /// Returns to the general fader and the centred width-250 layout used by the opening
        /// stages.
        /// </summary>
        public void StageGoOn()
        {
            _tooltipCtrl.SetText(I2.Loc.LocalizationManager.GetTranslation("Tutorial/TUTORIAL_16"));
            _tooltipCtrl.SetDirection(TooltipController.TooltipDirection.TOP);
            _tooltipRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 250);
            _tooltipRectTrans.anchorMin = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchorMax = new Vector2(0.5f, 0.6f);
            _tooltipRectTrans.anchoredPosition = new Vector2(0, 0);

            DeactivateFaders();
            _faderGeneral.SetActive(true);
            _tooltipGObj.SetActive(true);
        }
    }
}
