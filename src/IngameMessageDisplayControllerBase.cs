/*
 * Base in-game message display: ApplyText shows the container and copies the config's message into
 * the TextMeshPro box, and subclasses extend it.
 */
using TMPro;
using UnityEngine;

public class IngameMessageDisplayControllerBase : MonoBehaviour
{
    [SerializeField] protected TextMeshProUGUI textBox;
    [SerializeField] protected GameObject      textContainer;

    public virtual void ApplyText(IngameMessageConfig ingameMessage)
    {
        textContainer.SetActive(true);
        this.textBox.text = ingameMessage.Message();
    }
}
