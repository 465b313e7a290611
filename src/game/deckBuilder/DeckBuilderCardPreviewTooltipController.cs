/*
 * Each entry pairs a Button with a TooltipController. While this controller is enabled, a button
 * click hides the tooltip shown before and shows the clicked one for four seconds, so at most one
 * is active through this controller. Listeners are created in OnEnable, kept in a dictionary keyed
 * by entry, and removed in OnDisable.
 */
using System;
using System.Collections.Generic;
using game.UI.core;
using game.UI.tooltip;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace game.deckBuilder 
{
	[Serializable]
	public class TooltipWithButtonController
	{
		[SerializeField] public Button Button;
		[SerializeField] public TooltipController Tooltip;
	}
    
    public class DeckBuilderCardPreviewTooltipController : UIController
    {
	    private const float SHOW_TOOLTIP_DURATION_SEC = 4f;

	    [SerializeField] private TooltipWithButtonController[] _tooltips;
	    
	    private TooltipController _activeTooltip;

	    private readonly Dictionary<TooltipWithButtonController, UnityAction> _listeners = new Dictionary<TooltipWithButtonController, UnityAction>();

	    override protected void OnEnable()
	    {
		    base.OnEnable();
		    
		    // Every tooltip starts hidden each time the controller is enabled.
		    foreach (var tooltip in _tooltips)
		    {
			    tooltip.Tooltip.Hide();
		    }
		    
		    foreach (var tooltip in _tooltips)
		    {
			    // Each lambda captures its own entry; the delegate is stored because
			    // RemoveListener needs the same instance that was added.
			    UnityAction listener = () => { OnButtonClicked(tooltip); };
			    _listeners[tooltip] = listener;
			    tooltip.Button.onClick.AddListener( listener );
		    }
	    }

	    override protected void OnDisable()
	    {
		    base.OnDisable();

		    foreach (var tooltip in _tooltips)
		    {
			    UnityAction listener;
			    if (_listeners.TryGetValue(tooltip, out listener))
			    {
				    tooltip.Button.onClick.RemoveListener( listener );
			    }
		    }
		    // Clearing the dictionary lets the next OnEnable register fresh listeners.
		    _listeners.Clear();
	    }

	    private void OnButtonClicked(TooltipWithButtonController tooltip)
	    {
		    Debug.Log("OnButtonClicked");
		    SetActiveTooltip(tooltip.Tooltip);
		    ShowTooltip();
	    }

	    private void SetActiveTooltip(TooltipController tooltip)
	    {
		    // Clicking the same button again hides its tooltip and then shows it again.
		    if (_activeTooltip != null)
		    {
			    _activeTooltip.Hide();
		    }
		    
		    _activeTooltip = tooltip;
	    }

	    private void ShowTooltip()
	    {
		    if (_activeTooltip == null)
		    {
			    return;
		    }

		    _activeTooltip.Show(SHOW_TOOLTIP_DURATION_SEC);
	    }
    }
}
