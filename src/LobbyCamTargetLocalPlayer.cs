/*
 * Passes the local player's lobby camera-follow point to inspector-wired listeners. It subscribes
 * to the static local-player notifier in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;

public class LobbyCamTargetLocalPlayer : MonoBehaviour
{
    [SerializeField] private TransformEvent OnLocalInstance;

    void Start()
    {
        PlayerCreationNotifier.localPlayerCreatedNotifier += OnLocalPlayerInstance;
    }

    private void OnLocalPlayerInstance(Transform localTransform)
    {
        // Searches all children, so a spawned player object without a ClientLobbyCharacter raises
        // nothing.
        var client = localTransform.GetComponentInChildren<ClientLobbyCharacter>();
        if (client)
        {
            OnLocalInstance?.Invoke(client.CamfollowTransform);
        }
    }

    void OnDestroy()
    {
        PlayerCreationNotifier.localPlayerCreatedNotifier -= OnLocalPlayerInstance;
    }
}
