/*
 * Keeps the attached GameObject alive across scene loads, starting from its Awake.
 */
using UnityEngine;

public class DontDestroyOnLoadObject: MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
