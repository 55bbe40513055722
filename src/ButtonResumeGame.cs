/*
 * A UI button whose onClick also fires when a collider here is mouse-pressed.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonResumeGame : Button
{
    private void OnMouseDown()
    {
        onClick?.Invoke();
    }
}
