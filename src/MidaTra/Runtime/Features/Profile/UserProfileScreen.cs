/*
 * Player profile screen filled from PlayerDataAsset. Initialize awaits Repaint, which sets the
 * nickname, a shortened id, the avatar and frame sprites, the battle stats and a minion preview.
 * Start wires four buttons: copy the id to the clipboard, push the change-name or change-avatar
 * modal onto "Modal_Container", or pop this screen from "Main_Container".
 */
using Cysharp.Threading.Tasks;
using GameFeatures.UserProfile;
using ThetanSDK.SingularSystem.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityScreenNavigator.Runtime.Interactivity;
using Screen = UnityScreenNavigator.Runtime.Core.Screen.Screen;

namespace MidaTra.Runtime.Features.Profile
{
    public class UserProfileScreen : Screen
    {
        [SerializeField] private TextMeshProUGUI nicknameText;
        [SerializeField] private Button changeNicknameButton;
        [SerializeField] private TextMeshProUGUI idText;
        [SerializeField] private Button copyIdButton;

        [SerializeField] private Image avatarIcon;
        [SerializeField] private Image avatarFrame;
        [SerializeField] private Button changeAvatarButton;

        [SerializeField] private TextMeshProUGUI battleText;
        [SerializeField] private TextMeshProUGUI top1BattleText;
        [SerializeField] private TextMeshProUGUI top1RoundText;
        [SerializeField] private TextMeshProUGUI bestTop1StreakText;
        [SerializeField] private Image trophyIcon;
        [SerializeField] private TextMeshProUGUI trophyCountText;
        [SerializeField] private Button closeButton;
        [SerializeField] private PlayerDataAsset playerDataAsset;
        [SerializeField] private MinionUIInstantiator minionUIInstantiator;

        private async UniTask Repaint()
        {
            // The change-nickname button appears only while the player holds at least one ticket.
            changeNicknameButton.gameObject.SetActive(playerDataAsset.ChangeNameTickets > 0);
            playerDataAsset.UserName.BindTo(nicknameText);
            
            idText.text = GetDisplayUserId(playerDataAsset.UserId);
            
            // The sprites load one after the other, avatar first. The stat texts below update only
            // after both loads finish.
            avatarIcon.sprite = await AvatarLoadHelper.GetAvatarSprite(playerDataAsset.AvatarIdUsed);
            avatarFrame.sprite = await AvatarLoadHelper.GetAvatarFrameSprite(playerDataAsset.AvatarFrameUsed);

            battleText.text = playerDataAsset.BattleStats.battleCount.ToString();
            bestTop1StreakText.text = playerDataAsset.BattleStats.streak.ToString();
            top1BattleText.text = playerDataAsset.BattleStats.victory.ToString();
            top1RoundText.text = playerDataAsset.BattleStats.winRound.ToString();
            // The minion preview loads last, so Repaint, and with it Initialize, completes only
            // after this await.
            await minionUIInstantiator.ShowMinion(playerDataAsset.SkinUsing);
        }
        
        public override async UniTask Initialize()
        {
            // The screen's initialization waits for every sprite and minion load inside Repaint.
            await Repaint();
        }

        protected override void Start()
        {
            changeAvatarButton.onClick.AddListener(OnChangeAvatarButtonClicked);
            changeNicknameButton.onClick.AddListener(OnChangeNicknameButtonClicked);
            closeButton.onClick.AddListener(OnCloseButtonClicked);
            copyIdButton.onClick.AddListener(OnCopyIdButtonClicked);
        }

        private void OnCopyIdButtonClicked()
        {
            // Copies the full id, not the shortened form shown in idText.
            GUIUtility.systemCopyBuffer = playerDataAsset.UserId;
            Toast.Show(ScreenContainer.Find("Main_Container").Current, "Copied to clipboard", 3f);
        }
        
        private void OnCloseButtonClicked()
        {
            // The task returned by Pop is not awaited, so the handler returns at once.
            ScreenContainer.Find("Main_Container").Pop();
        }
        
        private void OnChangeNicknameButtonClicked()
        {
            // Pushes the modal registered under this key onto "Modal_Container", the same
            // container ChangeNameProfile pops itself from.
            var windowOption = new WindowOption("change_name_profile", true);
            ModalContainer.Find("Modal_Container").Push(windowOption);
        }

        private void OnChangeAvatarButtonClicked()
        {
            var windowOption = new WindowOption("change_avatar_accessories", true);
            ModalContainer.Find("Modal_Container").Push(windowOption);
        }

        private string GetDisplayUserId(string userId)
        {
            // Keeps the first three characters and the last one: "abcdef123" becomes "abc...3".
            // Ids shorter than three characters make Substring throw ArgumentOutOfRangeException.
            var id = userId.Substring(0, 3) + "..." + userId.Substring(userId.Length - 1, 1);
            // Produces, for example, "ID: #abc...3".
            return $"{"ID"}: #{id}";
        }
    }
}
