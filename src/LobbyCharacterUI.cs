/*
 * Name label for a lobby character. It first fills missing references from the hierarchy. A remote
 * player's label binds to that player's lobby user name and the arrow is destroyed. The local
 * player's label also binds to the main player's data name and shows the arrow. If either the user
 * info or the text is missing, the whole object destroys itself.
 */
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LobbyCharacterUI : MonoBehaviour
{
    [SerializeField]
    private Image _localArrow;
    [SerializeField]
    private TMP_Text _txtName;

    [SerializeField]
    private PlayerDataAsset _mainPlayerDataAsset;
    
    [SerializeField]
    private LobbyUserInfo _lobbyUserInfo;

    private void Start()
    {
        ComponentFill();

        // Checked after ComponentFill, so this only fails when the hierarchy also lacks the
        // component.
        if (!_lobbyUserInfo || _txtName == null)
        {
            Destroy(gameObject);
            return;
        }
        
        _lobbyUserInfo.UserName?.BindTo(_txtName);
        if (_lobbyUserInfo.Owner.IsLocalClient)
        {
            _mainPlayerDataAsset.UserName.BindTo(_txtName);
            _localArrow.enabled = true;
        }else
        {
            Destroy(_localArrow.gameObject);
        }
        
    }

    private void ComponentFill()
    {
        if (!_txtName)
        {
            _txtName = GetComponentInChildren<TMP_Text>();
        }

        if (!_lobbyUserInfo)
        {
            _lobbyUserInfo = GetComponentInParent<LobbyUserInfo>();
        }
    }

    /// <summary>
    /// Running the same fill in the editor lets the inspector show the found references before
    /// play.
    /// </summary>
    private void OnValidate()
    {
        ComponentFill();
    }
}
