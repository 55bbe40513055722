/*
 * Invokes a serialized UnityEvent once, when the component's Awake runs.
 */
using UnityEngine;
using UnityEngine.Events;

public class AutoCallerOnAwake : MonoBehaviour
{
    [SerializeField]
    private UnityEvent _simpleCallback = null;

    private void Awake()
    {
        _simpleCallback?.Invoke();
    }
}
