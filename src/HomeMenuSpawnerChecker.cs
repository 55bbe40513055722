/*
 * Forwards the minion model's show and despawn calls to MinionUIInstantiator only when the remote
 * flag IsLoadHomeWithoutLobby is on. Otherwise both calls do nothing, and ShowMinion returns an
 * already completed task so callers can await it either way.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class HomeMenuSpawnerChecker : MonoBehaviour
{
    [SerializeField] private RemoteDataAsset _remoteDataAsset;
    [SerializeField] private MinionUIInstantiator _minionInstantiate;

    public void DespawnModel()
    {
        if (_remoteDataAsset.IsLoadHomeWithoutLobby)
        {
            _minionInstantiate.DespawnModel();
        }
    }

    public UniTask ShowMinion(int minionSkinId)
    {
        if (_remoteDataAsset.IsLoadHomeWithoutLobby)
        {
            return _minionInstantiate.ShowMinion(minionSkinId);
        }
        return UniTask.CompletedTask;
    }
}
