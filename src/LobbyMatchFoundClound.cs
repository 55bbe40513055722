/*
 * Spawns a cloud at the character's current skin model, facing the main camera. It keeps that
 * model as target through the skin control's change callback, so no cloud spawns before a skin has
 * loaded.
 */
using UnityEngine;

public class LobbyMatchFoundClound : MonoBehaviour
{
    [SerializeField] private LobbyCharacterSkinControl _skinControl;
    [SerializeField] private GameObject _clouds;

    private Transform _targetFollow;

    void Start()
    {
        if (!_skinControl)
        {
            _skinControl = this.GetComponent<LobbyCharacterSkinControl>();
        }
        _skinControl?.AssignChangeSkinCallBack(OnChangeSkin);
    }

    private void OnChangeSkin(GameObject skin, Animator anim)
    {
        _targetFollow = skin.transform;
    }

    public void OnSpawnCloud()
    {
        if (!_targetFollow)
        {
            return;
        }

        var cloud = UnityEngine.Object.Instantiate(_clouds);
        cloud.transform.position = _targetFollow.position;
        cloud.transform.LookAt(Camera.main.transform, Vector3.up);
    }
}
