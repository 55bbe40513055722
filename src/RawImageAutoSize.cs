/*
 * On Start, fits the RawImage to its parent while keeping the texture's aspect. Reset fills an
 * empty reference from this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RawImageAutoSize : MonoBehaviour
{
    [SerializeField] private RawImage rawImage;
    void Start()
    {
        if (rawImage)
        {
            rawImage.SizeToParent();
        }
    }

    void Reset()
    {
        if (!rawImage)
        {
            rawImage = GetComponent<RawImage>();
        }
    }

}
