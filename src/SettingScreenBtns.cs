/*
 * Opens the privacy-policy page in the device browser when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingScreenBtns : MonoBehaviour
{
    [SerializeField] private Button _btnPrivacyPolicy;

    private void Start() {
        _btnPrivacyPolicy.onClick.AddListener(OnClickPrivacy);
    }

    private const string URL_PRIVACY = "https://docs.game.example/faqs/policy";

    private void OnClickPrivacy()
    {
        Application.OpenURL(URL_PRIVACY);
    }
}
