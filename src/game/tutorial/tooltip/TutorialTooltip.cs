/*
 * Base for tutorial tooltips: holds the shared tooltip object, its TooltipController and
 * RectTransform, and a list of fader objects that subclasses fill in their constructors. The
 * constructor hides the tooltip and writes the localized tap-to-continue line followed by an
 * inline sprite tag.
 */
using UnityEngine;
using game.UI.tooltip;
using System.Collections.Generic;

namespace game.tutorial.tooltip
{
    public class TutorialTooltip
    {
        protected GameObject _tooltipGObj;
        protected TooltipController _tooltipCtrl;
        protected RectTransform _tooltipRectTrans;

        protected List<GameObject> _faders;

        public TutorialTooltip(GameObject tooltip)
        {
            _tooltipGObj = tooltip;
            _tooltipGObj.SetActive(false);

            // The as-cast yields null when the component is absent, and the TaptipText access
            // below then throws.
            _tooltipCtrl = tooltip.GetComponent(typeof(TooltipController)) as TooltipController;
            _tooltipRectTrans = _tooltipGObj.GetComponent<RectTransform>();
            _tooltipCtrl.TaptipText.text = I2.Loc.LocalizationManager.GetTranslation("Misc/TAP_TO_CONTINUE") + " <sprite name=\"arrows\" color=#8D7AAE>";
            _faders = new List<GameObject>();
        }

        public void Hide()
        {
            DeactivateFaders();
            _tooltipGObj.SetActive(false);
        }

        public void DeactivateFaders()
        {
            foreach (var fader in _faders)
            {
                fader.SetActive(false);
            }
        }

        /// <summary>
        /// Each fader is moved to the first sibling position in list order, so the last one in the
        /// list ends up first.
        /// </summary>
        public void SetFadersAsFirst()
        {
            foreach (var fader in _faders)
            {
                fader.transform.SetAsFirstSibling();
            }
        }
    }
}
