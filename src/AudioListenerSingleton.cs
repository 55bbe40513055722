/*
 * Keeps only one AudioListener active by stacking enabled instances in a static list. Enabling an
 * instance switches off the previous top and enables itself. Disabling one hands the listener back
 * to the newest instance still alive.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioListener))]
public class AudioListenerSingleton : MonoBehaviour
{
    static List<AudioListenerSingleton> listInstances;

    [SerializeField]
    AudioListener audioListener;

    private void Reset()
    {
        audioListener = GetComponent<AudioListener>();
    }

    void SetEnable(bool isEnable)
    {
        audioListener.enabled = isEnable;
    }

    void OnEnable()
    {
        if (listInstances == null)
        {
            listInstances = new List<AudioListenerSingleton>(5);
        }

        if (listInstances.Count > 0)
        {
            listInstances[listInstances.Count - 1].SetEnable(false);
        }
        listInstances.Add(this);
        SetEnable(true);
    }

    void OnDisable()
    {
        listInstances.Remove(this);
        while (listInstances.Count > 0)
        {
            var last = listInstances.Count - 1;
            var instance = listInstances[last];
            // Unity's bool check is false for destroyed objects, so dead entries are dropped from
            // the end until a live one is re-enabled.
            if (instance)
            {
                instance.SetEnable(true);
                break;
            }

            listInstances.RemoveAt(last);
        }
    }
}
