/*
 * Shows one currency balance in a text field, drawing the current value on Awake and redrawing it
 * on every change event from the currency asset. The handler is removed in OnDestroy, so the asset
 * keeps no reference to a destroyed component.
 */
using TMPro;
using UnityEngine;
using Quarito;

public class CurrencyTextUI : MonoBehaviour
{
    [SerializeField] CurrencyItemDataAsset currencyDataAsset;
    [SerializeField] TextMeshProUGUI txtCurrency;

    void Awake()
    {
        currencyDataAsset.RegisterEvent(HandleEventChangeCurrency);

        txtCurrency.text = Utils.FormatUnitFloatWithSpecificDigits(currencyDataAsset.GetValue());
    }

    private void OnDestroy()
    {
        currencyDataAsset.UnRegisterEvent(HandleEventChangeCurrency);
    }

    private void HandleEventChangeCurrency(ChangeCurrencyEventArg eventData)
    {
        txtCurrency.text = Utils.FormatUnitFloatWithSpecificDigits(eventData.valueAfterChanged);
    }
}
