/*
 * A legacy InputField that hides its placeholder object while selected and reactivates it on
 * deselect, after the base handling runs.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputFieldHidePlaceHolder : InputField
{
    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);
        placeholder.gameObject.SetActive(false);
    }

    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);
        placeholder.gameObject.SetActive(true);
    }
}
