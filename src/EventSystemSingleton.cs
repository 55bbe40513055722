/*
 * Keeps the first copy as the shared instance; later copies deactivate their GameObject, and
 * destroying the registered copy clears the reference.
 */
using UnityEngine;

public class EventSystemSingleton : MonoBehaviour
{
	public static EventSystemSingleton instance;

	void Awake()
	{
		if (instance)
		{
			gameObject.SetActive(false);
			return;
		}
		instance = this;
	}

    void OnDestroy()
	{
		try
		{
			if (instance && this && instance.GetInstanceID() == GetInstanceID())
			{
				instance = null;
			}
		}
		catch
		{
			CommonLog.LogError("EventSystemSingleton is error when destroy obj");
		}
	}
}
