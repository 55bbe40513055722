/*
 * Reports a thenion interaction to the lobby data asset whenever the change-minion event fires;
 * the minion data passed with the event is not used. The subscription lasts from Awake to
 * OnDestroy.
 */
using GameFeatures.Common.MinionData;
using Sirenix.OdinInspector;
using UnityEngine;

public class LobbyThenionChangeInteraction : MonoBehaviour
{
    [SerializeField] private GameEventMinionSO _changeMinionEventSO;
    [SerializeField] private LobbyDataAsset _lobbyDataAsset;

    void Awake()
    {
        _changeMinionEventSO.RegisterEvent(OnChangeMinion);
    }

    private void OnDestroy()
    {
        _changeMinionEventSO.UnRegisterEvent(OnChangeMinion);

    }

    private void OnChangeMinion(MinionDataModel minionDataModel)
    {
        _lobbyDataAsset.OnInteractAction(LobbyDataModel.InteractType.thenion);
    }
}
