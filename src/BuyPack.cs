/*
 * Raises BuyPackClicked when the serialized button is clicked; the handler is added in OnEnable
 * and removed in OnDisable, so clicks reach subscribers only while the component is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class BuyPack : MonoBehaviour
{
    public event Action BuyPackClicked;

    [SerializeField]
    private Button _buyPackButton;

    void OnEnable()
    {
        UIUtil.AddListener(_buyPackButton, OnBuyPackButtonClick);
    }
    void OnDisable()
    {
        UIUtil.RemoveListener(_buyPackButton, OnBuyPackButtonClick);
    }
    public void OnBuyPackButtonClick()
    {
        BuyPackClicked?.Invoke();
    }
}
