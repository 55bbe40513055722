/*
 * Runs the home screen inside a screen-navigator stack. Initialize hooks up the buttons, raises
 * the starting view state, and fires one of two lobby UI triggers based on remote data. It then
 * loads the avatar sprites, opens a WebSocket connection if none is open or opening, joins the
 * party waiting room and listens for reconnects. Push and pop callbacks spawn or despawn the 3D
 * minion model and toggle a camera-lock flag. The play button runs a version and maintenance check
 * before handing off to FindMatchController. The Guild methods pin a hand pointer, and optionally
 * a tooltip and blocking overlay, on a button until its click property turns true or the token is
 * cancelled.
 */
using System.Threading;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using FishNet.Quarito.JWT;
using GameFeatures.Common.MinionData;
using GameFeatures.UserProfile;
using Quantum;
using MidaTra;
using MidaTra.Feature.PopupOffer.Scripts.Implementations.TextPackOffer;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityScreenNavigator.Runtime.Core.Transition.Modifier;
using Quarito;
using Quarito.ThetaDataAPI;
using Quarito.WebSocket;
using Random = UnityEngine.Random;

namespace MidaTra.Runtime.Features.HomeMenu
{
    public class HomeMenuScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
    {
        /// <summary>
        /// OnPlayClick sets this to true once the pre-match check passes, and the play-button
        /// guides wait on it; nothing in this class sets it back to false.
        /// </summary>
        public AsyncReactiveProperty<bool> IsPlayClicked { get; } = new(false);
        /// <summary>
        /// Set to true by the ranking reward button before its screen is pushed;
        /// GuildToClickRankingReward waits on it.
        /// </summary>
        public AsyncReactiveProperty<bool> IsRRClicked { get; } = new(false);
        [Header("Buttons")]
        [SerializeField]
        private Button playButton;
        [SerializeField]
        private Button settingsButton;
        [SerializeField]
        private Button leaderboardButton;
        [SerializeField]
        private Button friendsButton;
        [SerializeField]
        private Button profileButton;
        [SerializeField]
        private Button shopButton;
        [SerializeField]
        private Button minionsButton;
        
        [SerializeField] private Button invitePartyButton;
        [SerializeField] private Button leavePartyButton;
        [SerializeField] private Button sceneViewChangeButton;
        [SerializeField] private Button rankingRewardButton;
        
        /// <summary>
        /// imgBlockRayCastHightlight is active only during ForceGuildToClick. The guided button and
        /// any tooltip are parented under it for that time.
        /// </summary>
        [Header("Force Play")]
        [SerializeField][Space(12)]
        private GameObject imgBlockRayCastHightlight;
        [SerializeField]
        private GameObject objPlayButton;
        [SerializeField]
        private GameObject objRRButton;
        
        [Header("Data")]
        [SerializeField]
        [Space(12)]
        private MinionDataAsset minionDataAsset;
        [SerializeField]
        private PlayerDataAsset playerDataAsset;
        
        [SerializeField]
        private SkinConfig skinConfig;
        [SerializeField]
        private MatchFoundDataAsset matchFoundDataAsset;
        /// <summary>
        /// OnPlayClick logs through this field, while HandleReconnecting uses the separate
        /// _thetanAnalyticAsset field; each is assigned on its own in the inspector.
        /// </summary>
        [SerializeField]
        private ThetanAnalyticAsset thetanAnalyticAsset;
        [SerializeField]
        private RemoteDataAsset remoteDataAsset;
        
        [Header("Config")]
        [SerializeField]
        [Space(12)]
        private float delayFindMatch;
        [SerializeField] private GameEventVoidSO findMatchEvent;
        [SerializeField]
        private GameEventVoidSO _startTutGameEvent;
        
        [Header("Animation")]
        [SerializeField]
        [Space(12)]
        private HomeAnimationSequenceStateControl homeAnimationController;
        [SerializeField] private HomeViewEvent homeViewEvent;
        
        /// <summary>
        /// _isLockCamByUISource is set to true in WillPushExit and to false in DidPushEnter and
        /// DidPopEnter. It is therefore true from the moment another screen starts covering this
        /// one until this screen is entered again.
        /// </summary>
        [Header("FindMatch")]
        [SerializeField]
        [Space(12)]
        private BoolComp _isLockCamByUISource;
        [SerializeField]
        private FindMatchController _findMatchController;
        [SerializeField]
        private Button btnCancelFindMatch;
        /// <summary>
        /// Hidden when a match search starts and shown when cancel is pressed.
        /// </summary>
        [SerializeField]
        private GameObject goCanceling;
        
        [SerializeField]
        private TutorialDataAsset tutorialDataAsset;
        
        [Header("Profile")]
        [SerializeField]
        [Space(12)]
        private Image avatar;
        [SerializeField]
        private Image avatarFrame;
        
        [Header("Thenion model")]
        [SerializeField]
        [Space(12)]
        private HomeMenuSpawnerChecker _homeMenuSpawnerChecker;
        
        [Header("Analytic")]
        [SerializeField]
        [Space(12)]
        private ThetanAnalyticAsset _thetanAnalyticAsset;
        [SerializeField]
        private LobbyDataAsset _lobbyDataAsset;
        
        [Header("Lobby Control UI")]
        [SerializeField] [Space(12)]
        private UnityEngine.Events.UnityEvent _setupUIWithoutLobbyTrigger;
        [SerializeField] private UnityEngine.Events.UnityEvent _setupUIWithLobbyTrigger;
        
        public FindMatchController FindMatchController => _findMatchController;
        private const string STR_NORMAL_CANCEL = "Cancel";
        private const string STR_CANCELING = "Canceling";
        /// <summary>
        /// True selects the lobby view (AT_HOME), false the scene view (SCENE_VIEW). Only the
        /// scene-view button flips it, and every return to home re-raises whichever state it holds.
        /// </summary>
        private bool isUIViewLobby = true;
        /// <summary>
        /// Cached load result for the hand pointer prefab. GuildToClick loads it the first time and
        /// reloads it only while Value is still null.
        /// </summary>
        private OperationResult<GameObject> _handClickGo = default;

        public override async UniTask Initialize()
        {
            CommonLog.Log("Home Menu Screen - Init"); 

            btnCancelFindMatch.onClick.AddListener(OnClickCancelFindMatch);
            playButton.onClick.AddListener(OnPlayClick);
            settingsButton.onClick.AddListener(OnSettingsClick);
            friendsButton.onClick.AddListener(OnFriendsClick);
            profileButton.onClick.AddListener(OnProfileClick);
            shopButton.onClick.AddListener(OnShopClick);
            minionsButton.onClick.AddListener(OnMinionsClick);
            invitePartyButton.onClick.AddListener(OnInvitePartyButtonClick);
            leavePartyButton.onClick.AddListener(OnLeavePartyButtonClick);
            sceneViewChangeButton.onClick.AddListener(OnSceneViewChangeButtonClick);
            rankingRewardButton.onClick.AddListener(OnRankingRewardButtonClick);
            
            // isUIViewLobby starts true, so the first Initialize raises AT_HOME.
            homeViewEvent.Raise(isUIViewLobby ? LobbyState.AT_HOME : LobbyState.SCENE_VIEW);
            
            
            // Exactly one of the two UnityEvents fires, chosen by the remote flag; the
            // null-conditional lets either one be left unassigned.
            if(remoteDataAsset.IsLoadHomeWithoutLobby)
                _setupUIWithoutLobbyTrigger?.Invoke();
            else
                _setupUIWithLobbyTrigger?.Invoke();
            
            // Hands the screen's sleep timeout back to the device's own setting.
            UnityEngine.Screen.sleepTimeout = SleepTimeout.SystemSetting;

            // The avatar and frame loads are awaited before any networking, so a slow sprite load
            // delays the connection and the waiting-room join.
            await InitProfile();

            // A connect is started only when the socket is neither connected nor connecting. It is
            // fire-and-forget, so Initialize continues without waiting for it.
            if (!MonoSingleton<WebSocketInitializer>.Instance.IsConnected && !MonoSingleton<WebSocketInitializer>.Instance.IsConnecting)
            {
                MonoSingleton<WebSocketInitializer>.Instance.DoConnectToServer(false).Forget();
            }
            
            MonoSingleton<PartyService>.Instance.JoinWaitingRoom();
            
            // Removed again in OnDestroy; each Initialize call adds one more subscription.
            MonoSingleton<WebSocketInitializer>.Instance.OnReconnecting += HandleReconnecting;
            CommonLog.Log("Home Menu Screen - DONE Init"); 
        }

        public override void DidPopEnter()
        {
            base.DidPopEnter();
            // Releases the camera lock that WillPushExit set when a screen was pushed over this
            // one.
            _isLockCamByUISource.SetValue(false);
        }

        public override void DidPopExit()
        {
            base.DidPopExit();
        }

        public override void DidPushEnter()
        {
            base.DidPushEnter();
            _isLockCamByUISource.SetValue(false);
            // A fresh push resets the party animation to NOT_IN_PARTY; returning by pop leaves it
            // as it was.
            homeAnimationController.ChangeState(LobbyState.NOT_IN_PARTY);
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The IsAlive check keeps the unsubscribe from reaching Instance once the WebSocket
            // singleton is gone.
            if (MonoSingleton<WebSocketInitializer>.IsAlive)
            {
                MonoSingleton<WebSocketInitializer>.Instance.OnReconnecting -= HandleReconnecting;
            }
        }

        

        public override void DidPushExit()
        {
            base.DidPushExit();
            
            CommonLog.Log($"{nameof(HomeMenuScreen)} DidPushExit");
            // The model is despawned whenever another screen is pushed over this one; WillPopEnter
            // spawns it again through Show3DModel.
            _homeMenuSpawnerChecker.DespawnModel();
        }

        public override UniTask WillPopEnter()
        {
            CommonLog.Log($"{nameof(HomeMenuScreen)} WillPopEnter");
            // Both enter paths re-spawn the model from the skin selected at that moment, so a skin
            // change made on another screen shows up on return.
            return Show3DModel();
        }

        public override UniTask WillPopExit()
        {
            return base.WillPopExit();
        }

        public override UniTask WillPushEnter()
        {
            CommonLog.Log($"{nameof(HomeMenuScreen)} WillPushEnter");
            return Show3DModel();
        }

        public override UniTask WillPushExit()
        {
            _isLockCamByUISource.SetValue(true);
            return base.WillPushExit();
        }

        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// The minion, profile and ranking buttons push screens by key onto Main_Container;
        /// settings pushes onto Modal_Container instead.
        /// </summary>
        private void OnMinionsClick()
        {
            var screenContainer = ScreenContainer.Find("Main_Container");
            var window = new WindowOption("character_selector", true);
            screenContainer.Push(window);
        }

        private void OnInvitePartyButtonClick()
        {
            homeAnimationController.ChangeState(LobbyState.IN_PARTY);
        }

        private void OnLeavePartyButtonClick()
        {
            homeAnimationController.ChangeState(LobbyState.NOT_IN_PARTY);
        }
        
        private void OnSceneViewChangeButtonClick()
        {
            // Example: starting from true, the first click raises SCENE_VIEW to both the animation
            // controller and homeViewEvent, and a second click raises AT_HOME.
            isUIViewLobby = !isUIViewLobby;
            homeAnimationController.ChangeState(isUIViewLobby ? LobbyState.AT_HOME : LobbyState.SCENE_VIEW);
            homeViewEvent.Raise(isUIViewLobby ? LobbyState.AT_HOME : LobbyState.SCENE_VIEW);
        }

        private void OnRankingRewardButtonClick()
        {
            var screenContainer = ScreenContainer.Find("Main_Container");
            var window = new WindowOption("RankingRewardScreenPrefab", true);
            // The flag is set before the push, so anything waiting on IsRRClicked is released at
            // the click itself.
            IsRRClicked.Value = true;
            screenContainer.Push(window);
        }

        private async void OnShopClick()
        {
        }

        private void OnProfileClick()
        {
            var screenContainer = ScreenContainer.Find("Main_Container");
            var window = new WindowOption("user_profile", true);
            screenContainer.Push(window);
        }

        private void OnFriendsClick()
        {
        }

        private void OnSettingsClick()
        {
            var screenContainer = ModalContainer.Find("Modal_Container");
            var window = new WindowOption("HomeMenuPopup", true);
            screenContainer.Push(window);
        }
        
        /// <summary>
        /// Both play and cancel are disabled for the whole check-then-search sequence. Because this
        /// is async void, its own catch is the only place failures are handled.
        /// </summary>
        private async void OnPlayClick()
        {
            try
            {
                playButton.interactable = false;

                // Cancel is switched through the component's enabled flag here, while
                // OnClickCancelFindMatch uses interactable; the two are separate switches and each
                // path restores only its own.
                btnCancelFindMatch.enabled = false;

                // Turns the two-callback CheckNewVersion into one awaitable bool. TrySetResult
                // keeps only the first result if more than one callback fires.
                var isCanFindMatchTask = new UniTaskCompletionSource<bool>();

                ThetaDataAPI.CheckNewVersion(
                    async result =>
                    {
                        // On find-match maintenance, the dialog is built first and false is set
                        // afterwards, so the awaiting code resumes only after the dialog exists.
                        if (result.maintenance.findMatch)
                        {
                            var prePopup = await UIUtils.ShowPopupDialog();
                            ((await prePopup.WindowCreated.WaitAsync()) as DialogPopup)
                                .SetTitle("Server Maintenance")
                                .SetContent("The game will be under maintenance soon, you cannot search for a match at the moment.")
                                .SetButtonType(DialogPopup.DialogButtonType.Green);

                            isCanFindMatchTask.TrySetResult(false);
                        }
                        else
                        {
                            isCanFindMatchTask.TrySetResult(true);
                        }
                    },
                    async error =>
                    {
                        // Error code -5 still blocks the search but shows no dialog; every other
                        // code shows the generic notice.
                        if (error.Code != -5)
                        {
                            var prePopup = await UIUtils.ShowPopupDialog();
                            ((await prePopup.WindowCreated.WaitAsync()) as DialogPopup)
                                .SetTitle("Notice")
                                .SetContent("An error occured when finding battle. Please try again later")
                                .SetButtonType(DialogPopup.DialogButtonType.Green);
                        }
                        
                        isCanFindMatchTask.TrySetResult(false);
                    }
                );

                // A false result restores both buttons and changes nothing else, so the player
                // stays on the home view.
                if (!await isCanFindMatchTask.Task)
                {
                    playButton.interactable = true;
                    btnCancelFindMatch.enabled = true;
                    return;
                }

                // From here the search is committed. Analytics, match data, lobby exit source, the
                // canceling indicator, the click flag, the view event and the player status are
                // all set before any search starts.
                thetanAnalyticAsset.LogFindBattle();
                matchFoundDataAsset.OnStartClickFindMatch();
                _lobbyDataAsset.LobbySourceOut = LobbyDataModel.LobbySourceOutType.FindMatch;
                goCanceling.SetActive(false);
                IsPlayClicked.Value = true;
                homeViewEvent.Raise(LobbyState.FINDING_MATCH);
                // HandleReconnecting checks this FindMatch status to decide whether a reconnect
                // should abort the search UI.
                PlayerDataAsset.ChangeMainPlayerStatus(PlayerStatus.FindMatch);
                // The second tutorial section runs the offline search without awaiting it. The
                // method returns with cancel enabled, the animation set to FINDING_MATCH, and play
                // still non-interactable.
                if (tutorialDataAsset.IsInSecondSectionTutorial())
                {
                    btnCancelFindMatch.enabled = true;
                    homeAnimationController.ChangeState(LobbyState.FINDING_MATCH);
                    _findMatchController.StartProcessFindmatchOffline();
                    return;
                }

                // The online search is awaited, and the buttons come back only after it finishes.
                // A throw from it goes to the catch below.
                await _findMatchController.StartProcessFindMatch();
                btnCancelFindMatch.enabled = true;
                playButton.interactable = true;
            }
            catch (System.Exception ex)
            {
                CommonLog.LogError($"ProcessFindMatch error {ex.Message}");

                // Waits 2000 ms with both buttons still disabled before restoring them and showing
                // the error dialog.
                await UniTask.Delay(2000);

                playButton.interactable = true;
                btnCancelFindMatch.enabled = true;
                
                var prePopup = await UIUtils.ShowPopupDialog();
                ((await prePopup.WindowCreated.WaitAsync()) as DialogPopup)
                    .SetTitle("Notice")
                    .SetContent("An error occured when finding battle. Please try again later")
                    .SetButtonType(DialogPopup.DialogButtonType.Green)
                    .SetButtonEvent(() =>
                    {
                        // The dialog's button returns the animation to AT_HOME and re-raises the
                        // current view state.
                        homeAnimationController.ChangeState(LobbyState.AT_HOME);
                        homeViewEvent.Raise(isUIViewLobby ? LobbyState.AT_HOME : LobbyState.SCENE_VIEW);

                    });
            }
        }
        
        private async void OnClickCancelFindMatch()
        {
            // Shows the canceling indicator and blocks repeat presses. When IsFindMatchLocal is
            // true the method returns right away, so the indicator stays shown and the button
            // stays non-interactable.
            goCanceling.SetActive(true);
            btnCancelFindMatch.interactable = false;
            if (_findMatchController.IsFindMatchLocal)
            {
                return;
            }
            // After StartCancelMatch completes, cancel, the home animation, the current view state
            // and the play button are all restored.
            await _findMatchController.StartCancelMatch(true);
            
            btnCancelFindMatch.interactable = true;
            
            homeAnimationController.ChangeState(LobbyState.AT_HOME);
            homeViewEvent.Raise(isUIViewLobby ? LobbyState.AT_HOME : LobbyState.SCENE_VIEW);
            playButton.interactable = true;
        }

        public async UniTask Show3DModel()
        {
            // The skin id is read at call time, not cached.
            var minionSkinId = playerDataAsset.GetSelectedMinionSkinId();
            
            await _homeMenuSpawnerChecker.ShowMinion(minionSkinId);
        }

        /// <summary>
        /// The forced variant blocks the rest of the UI behind the overlay; SoftGuildToPlay below
        /// only places the pointer.
        /// </summary>
        public async UniTask GuildToClickFindMatch(CancellationToken token)
        {
            await ForceGuildToClick(objPlayButton, IsPlayClicked, token);
        }
        
        public async UniTask SoftGuildToPlay(CancellationToken token)
        {
            await GuildToClick(objPlayButton, IsPlayClicked, token);
        }
        
        /// <summary>
        /// Instantiates the hand pointer as a child of the target, 0.2 world units above it, and
        /// destroys it when isClicked next reports a value. On cancellation the registered callback
        /// destroys it instead, and WaitAsync throws to the caller.
        /// </summary>
        private async UniTask GuildToClick(GameObject target, AsyncReactiveProperty<bool> isClicked, CancellationToken token)
        {
            var offset = new Vector3(0, 0.20f);
            var targetTransform = target.transform;

            if (_handClickGo.Value == null)
            {
                _handClickGo = await AddressablesManager.LoadAssetAsync<GameObject>("hand_guild_to_click");
            }

            var go = Instantiate(_handClickGo.Value, targetTransform.position + offset, Quaternion.identity, targetTransform);
            token.Register(() => Destroy(go));
            
            await isClicked.WaitAsync(token);

            Destroy(go);
        }

        /// <summary>
        /// Reparents the target under the active overlay and sets ignoreParentGroups so the
        /// target's CanvasGroup ignores settings from groups above it. The target must carry a
        /// CanvasGroup, because the GetComponent result is used without a check.
        /// </summary>
        private async UniTask ForceGuildToClick(GameObject target, AsyncReactiveProperty<bool> isClicked, CancellationToken token)
        {
            var parentObj = target.transform.parent;
            // Saved before SetParent, which places the target as the last child of its new parent;
            // restoring this index puts it back in its original slot.
            int index = target.transform.GetSiblingIndex();
            var canvasGroup = target.gameObject.GetComponent<CanvasGroup>();
            imgBlockRayCastHightlight.SetActive(true);
            canvasGroup.ignoreParentGroups = true;
            target.transform.SetParent(imgBlockRayCastHightlight.transform, worldPositionStays: true);

            // If the token is cancelled this throws; the overlay and reparenting are still undone
            // below.
            try
            {
                await GuildToClick(target, isClicked, token);
            }
            finally
            {
                imgBlockRayCastHightlight.SetActive(false);
                canvasGroup.ignoreParentGroups = false;

                target.transform.SetParent(parentObj.transform, worldPositionStays: true);
                target.transform.SetSiblingIndex(index);
            }
        }
        
        public async UniTask GuildToClickRankingReward(CancellationToken token)
        {
            var tooltip = await AddressablesManager.LoadAssetAsync<GameObject>("TooltipObject");
            var tipEmpty = await AddressablesManager.LoadAssetAsync<IngameMessageConfig>("ForceUserClickRRButton");
            // The tooltip is parented under the overlay, which is still inactive at this point, so
            // it stays hidden until ForceGuildToClick activates the overlay.
            var toolTipObj = Instantiate(tooltip.Value, imgBlockRayCastHightlight.transform.position, Quaternion.identity, imgBlockRayCastHightlight.transform);
            toolTipObj.GetComponent<TooltipMessageControl>().ApplyText(tipEmpty.Value);
            toolTipObj.SetActive(true);
            
            try
            {
                await ForceGuildToClick(objRRButton, IsRRClicked, token);
            }
            finally
            {
                // Runs whether the click arrives or the token cancels, so the tooltip never
                // outlives the guide.
                Destroy(toolTipObj);
            }
        }
        
        /// <summary>
        /// Same flow as GuildToClickRankingReward, but with the ForcePlay message, the play button
        /// and IsPlayClicked.
        /// </summary>
        public async UniTask ForceGuildToClickPlayExplain(CancellationToken token)
        {
            var tooltip = await AddressablesManager.LoadAssetAsync<GameObject>("TooltipObject");
            var tipEmpty = await AddressablesManager.LoadAssetAsync<IngameMessageConfig>("ForcePlay");
            var toolTipObj = Instantiate(tooltip.Value, imgBlockRayCastHightlight.transform.position, Quaternion.identity, imgBlockRayCastHightlight.transform);
            toolTipObj.GetComponent<TooltipMessageControl>().ApplyText(tipEmpty.Value);
            toolTipObj.SetActive(true);
            
            try
            {
                await ForceGuildToClick(objPlayButton, IsPlayClicked, token);
            }
            finally
            {
                Destroy(toolTipObj);
            }
        }

        private async UniTask InitProfile()
        {
            // The avatar and frame load one after another; the frame request starts only after the
            // avatar sprite is assigned.
            var sprite = await AvatarLoadHelper.GetAvatarSprite(playerDataAsset.AvatarIdUsed);
            avatar.sprite = sprite;
            
            var frameSprite = await AvatarLoadHelper.GetAvatarFrameSprite(playerDataAsset.AvatarFrameUsed);
            avatarFrame.sprite = frameSprite;
        }

        private async void HandleReconnecting()
        {
            // Acts only while the main player status is FindMatch, which OnPlayClick sets. It
            // shows a notice, logs the lost-connection error, returns to the current home view and
            // sets the status back to Online. Reconnects during any other status are ignored here.
            if (PlayerDataAsset.MainPlayerStatus == PlayerStatus.FindMatch)
            {
                var prePopup = await UIUtils.ShowPopupDialog(300);
                ((await prePopup.WindowCreated.WaitAsync()) as DialogPopup)
                    .SetTitle("Notice")
                    .SetContent("You have been disconnected from server, please wait while we reconnect you in")
                    .SetButtonType(DialogPopup.DialogButtonType.Green);
                
                _thetanAnalyticAsset.LogFindMatchError(ThetanAnalyticAsset.FindMatchErrorCode.LostConnectionWhenFindingBattle);
                homeAnimationController.ChangeState(LobbyState.AT_HOME);
                homeViewEvent.Raise(isUIViewLobby ? LobbyState.AT_HOME : LobbyState.SCENE_VIEW);
                PlayerDataAsset.ChangeMainPlayerStatus(PlayerStatus.Online);
            }
        }
    }
}
