/*
 * Button that reports its inspector-chosen interaction type to the lobby data asset each time it
 * is clicked.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class LobbyInteractionBehavior : MonoBehaviour
{
    [SerializeField] private Button _btnInteraction;
    [SerializeField] private LobbyDataAsset _lobbyDataAsset;
    [SerializeField] private LobbyDataModel.InteractType _interactionType;

    void Awake()
    {
        _btnInteraction.onClick.AddListener(OnClickInteraction);
    }

    void OnClickInteraction()
    {
        _lobbyDataAsset.OnInteractAction(_interactionType);
    }
}
