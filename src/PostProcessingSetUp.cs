/*
 * Keeps a reference to the PostProcessLayer on this object.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class PostProcessingSetUp : MonoBehaviour
{
    [SerializeField]
    private PostProcessLayer _layer;
    
    void Awake()
    {
    }

    private void OnValidate()
    {
        // Fills the field only when it is empty, so inspector assignments are kept.
        if (!_layer)
        {
            _layer = GetComponent<PostProcessLayer>();
        }
    }
}
