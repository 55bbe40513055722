// The start's part of what Unity's scenes and prefabs would hold (DESIGN.md, Wiring): the first
// scene's objects, the window prefabs by key, the channel assets, built in code.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Quarito.BuildSettings;
using Quarito.Internal;
using GameFeatures.Common.MinionData;
using MidaTra.Runtime.Common.UI;
using MidaTra.Runtime.Features.HomeMenu;
using MidaTra.Runtime.Features.Minion;
using MidaTra.Runtime.Features.Profile;
using Quarito.ThetaAuthAPI;
using Quarito.WebSocket;
using StandIn;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Quarito.CodeGen.Addressables;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared.Layers;
using UnityScreenNavigator.Runtime.Interactivity;

namespace Start
{
    public static class Host
    {
        /// <summary>Window keys the game pushes, and the window component each prefab holds.</summary>
        static readonly (string key, Type type)[] Windows =
        {
            ("character_selector", typeof(MinionScreen)),
            ("character_detail", typeof(MinionDetailScreen)),
            ("equip_cosmetic", typeof(EquipCosmeticScreen)),
            ("cosmetic_detail", typeof(Constant).Assembly.GetType("CosmeticDetailScreen")),
            ("user_profile", typeof(UserProfileScreen)),
            ("change_name_profile", typeof(ChangeNameProfile)),
            ("HomeMenuPopup", typeof(HomeMenuPopup)),
            ("BetaNoticePopup", typeof(BetaTestNoticePopup)),
        };

        /// <summary>The data assets the start-up loads, in LoadingDataController's order.</summary>
        static readonly Type[] DataAssets =
        {
            typeof(AccessTokenDataAsset), typeof(DeviceDataAsset), typeof(RemoteDataAsset), typeof(SettingDataAsset),
            typeof(PlayerDataAsset), typeof(TutorialDataAsset), typeof(InventoryConfigAsset), typeof(InventoryDataAsset),
            typeof(CosmeticProfileConfigAsset), typeof(CosmeticProfileUserDataAsset), typeof(MinionConfigDataLoader),
            typeof(MinionDataAsset), typeof(MinionDataUsingLoader), typeof(RankingRewardDataAsset), typeof(UserRankingRewardDataAsset),
            typeof(RegionDataAsset), typeof(RarelyUsedDataAsset), typeof(ReviewInvitationDataAsset), typeof(LobbyDataAsset),
            typeof(MatchFoundDataAsset),
        };

        /// <summary>The singletons others rely on, alive from the first scene on.</summary>
        static readonly Type[] Services =
        {
            typeof(NetworkAvailabilityHandler), typeof(WebSocketInitializer), typeof(PartyService), typeof(FindMatchService),
            typeof(MultipleDeviceLoginHandler), typeof(PhotonManager), typeof(ModelsSpawnerController), typeof(NewAdminManager),
        };

        /// <summary>Registers the scenes, prefabs and assets; the config assets load from the assets folder, the services at serverUrl when given.</summary>
        public static void Setup(string serverUrl)
        {
            Wiring.Reset();
            Wiring.AssetsFolder = AssetsFolder();
            Wiring.IsChannel = IsChannel;
            Wiring.Join("_syncDataEventSO", "syncDataEvent", "syncDataEventSO", "_syncDataEvent");
            Wiring.Join("_logOutEventSO", "logOutEventSO");
            Wiring.Join("Enhancer", "currencyUseForEvolve", "enhancerItemDataAsset");
            Wiring.Share(typeof(ThetanAnalyticAsset), typeof(DalrevikAnalyticAsset));
            Wiring.Join("_returnHomeFromBattleEnd", "_returnHomeFromBattleEndSO", "_boolCompReturnHomeFromBattleEnd");
            Wiring.Join("Home_SoundGameEventSO", "soundGameEvent", "sfxEventSO");
            // The in-game sounds (with or without their own source) reach the in-game sound manager; an effect's shake, the shake manager.
            Wiring.Join("eventSO", "Ingame_SoundGameEventSO", "Ingame_SoundWithSourceGameEventSO", "soundGameEventSO", "impulseWithSourceEventSO");
            FindMatch.Setup();
            Tutorial.Setup();
            var settings = Wiring.Asset<HttpSettings>();
            if (serverUrl != null) PointAt(settings, new Uri(serverUrl));
            Wiring.RegisterAsset(nameof(QuaritoUnityHttp), Wiring.Asset<QuaritoUnityHttp>());
            Scenes.Register(Session.FirstScene, BuildFirstScene);
            Wiring.RegisterPrefab(AlertDialog.DialogKey, typeof(AlertDialog));
            Scenes.Register(Constant.SCENE_HOME, BuildHome);
            Scenes.Register(Constant.SCENE_HOME_WITHOUT_LOBBY, BuildHome);
            UnityEngine.SceneManagement.SceneManager.sceneUnloaded += LeaveHome;
            Lobby.Setup();
            Login.Register();
            foreach (var (key, type) in Windows) Wiring.RegisterPrefab(key, parent => WithPreview(Wiring.Create(type, key, parent).gameObject));
            // The change-avatar modal's close button pops it, as the back key does (its class joins none).
            Wiring.RegisterPrefab("change_avatar_accessories", parent =>
            {
                var modal = Wiring.Create<ChangeAvatarAccessories>("change_avatar_accessories", parent);
                modal.transform.Find("closeButton").GetComponent<Button>().onClick.AddPersistentListener(ModalContainer.Find("Modal_Container").OnBackButtonPressed);
                return modal.gameObject;
            });
            RewardScreens.Register();
            Wiring.RegisterPrefab("home_menu", BuildHomeMenu);
            Wiring.RegisterPrefab("SettingScreenPrefab", BuildSettings);
            Wiring.RegisterPrefab("PopupRating", BuildRating);
            Wiring.RegisterPrefab(AddressableKey.GameFeatures_Prefabs.HomeMenuCharacterContainer, typeof(MenuHomeSkinControl));
            Wiring.RegisterPrefab(AddressableKey.GameFeatures_Prefabs.SelectCharacterContainer, typeof(MenuHomeSkinControl));
            Wiring.RegisterPrefab("DialogPopup", parent => Nest(Wiring.Create<DialogPopup>("DialogPopup", parent).gameObject,
                ("_btnLeft", "_canvasGroupTwoButton"), ("_btnRight", "_canvasGroupTwoButton"), ("_txtBtnLeft", "_btnLeft"), ("_txtBtnRight", "_btnRight"),
                ("_btnMiddle", "_canvasGroupOneButton"), ("_txtBtnMiddle", "_btnMiddle")));
            Heroes.Register();
            Match.Register();
            BattleEnd.Register();
        }

        /// <summary>Channel assets, and the assets a game has one of per use (a currency's, a sound's), are one per field name; every other asset type is one shared instance.</summary>
        static bool IsChannel(Type type) =>
            type.Name.Contains("GameEvent") || type.Name.EndsWith("EventSO") || type == typeof(BoolComp) || type == typeof(Vector2Comp) || type == typeof(SoundItemConfig) ||
            type.Name == "CurrencyItemDataAsset" || IsTopic(type);

        static bool IsTopic(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.Name.StartsWith("TopicBase")) return true;
            return false;
        }

        /// <summary>Moves every service address of the settings to the server's scheme, host and port.</summary>
        static void PointAt(HttpSettings settings, Uri server)
        {
            string Move(string url)
            {
                if (string.IsNullOrEmpty(url)) return url;
                var old = new Uri(url);
                var scheme = old.Scheme.StartsWith("ws") ? (server.Scheme == "https" ? "wss" : "ws") : server.Scheme;
                return new UriBuilder(old) { Scheme = scheme, Host = server.Host, Port = server.Port }.Uri.ToString().TrimEnd('/');
            }
            settings.ThetanRivalsServiceURL = Move(settings.ThetanRivalsServiceURL);
            settings.DataServiceURL = Move(settings.DataServiceURL);
            settings.LeaderBoardServiceURL = Move(settings.LeaderBoardServiceURL);
            settings.RemoteServiceURL = Move(settings.RemoteServiceURL);
            settings.AuthServiceURL = Move(settings.AuthServiceURL);
            settings.AnalyticServiceURL = Move(settings.AnalyticServiceURL);
            settings.WebSocketURL = Move(settings.WebSocketURL);
            settings.IpLobby = server.Host;
        }

        /// <summary>
        /// The stand-in server's own sign-in (the sign-in service is not rebuilt): when no token is
        /// stored, signs the named player in and stores the tokens where the game keeps them.
        /// </summary>
        public static void SignIn(string player)
        {
            var tokens = Wiring.Asset<AccessTokenDataAsset>();
            tokens.CheckAndLoadDataLocal();
            if (tokens.IsTokenStringValid()) return;
            using var client = new HttpClient();
            var body = new StringContent(JsonConvert.SerializeObject(new { name = player }), Encoding.UTF8, "application/json");
            var url = Wiring.Asset<HttpSettings>().AuthServiceURL + "/standin/signin";
            var answer = Task.Run(() => client.PostAsync(url, body)).GetAwaiter().GetResult();
            var text = Task.Run(() => answer.Content.ReadAsStringAsync()).GetAwaiter().GetResult();
            if (!answer.IsSuccessStatusCode) throw new InvalidOperationException($"sign-in of {player} refused: {text}");
            tokens.SetAccessToken(JsonConvert.DeserializeObject<TokenResponseModel>(text));
        }

        /// <summary>assets/ of the checkout: found upwards from the working folder or the program's folder.</summary>
        static string AssetsFolder()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "assets")) && Directory.Exists(Path.Combine(dir.FullName, "src")))
                        return Path.Combine(dir.FullName, "assets");
            return null;
        }

        /// <summary>
        /// The first scene: the UI root with the event system and the window containers by layer,
        /// the loading screen with its processes, the data loader with every data asset, and the
        /// singletons; all made inactive, then woken together.
        /// </summary>
        static void BuildFirstScene()
        {
            var root = new GameObject("Game", typeof(RectTransform));
            root.SetActive(false);
            var ui = new GameObject("UI", typeof(RectTransform));
            ui.transform.SetParent(root.transform, false);
            ui.AddComponent<Canvas>();
            ui.AddComponent<EventSystem>();
            ui.AddComponent<GlobalContainerLayerManager>();
            Container<ScreenContainer>(ui, "Main_Container", 0);
            Container<ScreenContainer>(ui, "OpenBox_Container", 1);
            Container<ModalContainer>(ui, "Modal_Container", 2);
            Container<ModalContainer>(ui, "Dialog_Container", 3);
            Nest(Wiring.Create<LoadingScene>("LoadingScene", ui.transform).gameObject, ("_progressObject", "_canvasGroupBG"));

            var loader = Wiring.Create<LoadingDataController>("LoadingDataController", root.transform);
            loader.Set("dataAssets", DataAssets.Select(t => (DataAsset)Wiring.Asset(t)).ToArray());
            ((GameEventVoidSO)Wiring.Channel(typeof(GameEventVoidSO), "_loadDataEvent")).RegisterEvent(loader.LoadData);
            // An evolved hero in use: the player's selection takes its new level and cosmetics (the lobby's dance, the match's cosmetics).
            ((GameEventChangeMinionDataSO)Wiring.Channel(typeof(GameEventChangeMinionDataSO), "changeMinionDataEventSO")).RegisterEvent(Wiring.Asset<PlayerDataAsset>().HandleChangeMinionData);
            foreach (var service in Services) Wiring.SceneObjects[service] = Wiring.Create(service, service.Name, root.transform);
            BuildHomeSound(root.transform);
            Wiring.Create<HandleApplicationQuit>(nameof(HandleApplicationQuit), root.transform);
            Wiring.Create<GameObjectPoolDestroyHandle>("CosmeticPool", root.transform);
            BattleEnd.FirstScene(root.transform);
            FindMatch.Admin((NewAdminManager)Wiring.SceneObjects[typeof(NewAdminManager)]);
            Tutorial.Admin((NewAdminManager)Wiring.SceneObjects[typeof(NewAdminManager)]);
            Tutorial.FirstScene(root.transform);

            root.transform.SetParent(null);
            UnityEngine.Object.DontDestroyOnLoad(root);
            root.SetActive(true);
        }

        /// <summary>The home scene: its controller, which pushes the home menu; the rating invitation and the reset of the back-from-battle-end flag.</summary>
        static void BuildHome()
        {
            Wiring.Create<HomeSceneController>("HomeSceneController");
            var rating = new GameObject("ReviewInvitation");
            rating.SetActive(false);
            Wiring.Create<ReviewInvitationController>("ReviewInvitationController", rating.transform)
                .Set("minBattle", 3).Set("intervalBattle", 5).Set("maxInviteCount", 3);
            Wiring.Create<ResetReturnHomeFromBattleEnd>("ResetReturnHomeFromBattleEnd", rating.transform);
            rating.SetActive(true);
        }

        /// <summary>A home scene left (for a match, a reload, a logout) takes its screens with it, as its own objects: the home menu with what was opened over it, and the boxes' screen.</summary>
        static void LeaveHome(UnityEngine.SceneManagement.Scene scene)
        {
            if (scene.name != Constant.SCENE_HOME && scene.name != Constant.SCENE_HOME_WITHOUT_LOBBY) return;
            foreach (var name in new[] { "Main_Container", "OpenBox_Container" })
            {
                var container = ScreenContainer.Find(name);
                if (container != null) foreach (var window in container.Windows) UnityEngine.Object.Destroy(window.gameObject);
            }
        }

        /// <summary>The menu's sound manager: the home music on its looping source, and the listeners that hand the home's sound events to it.</summary>
        static void BuildHomeSound(Transform parent)
        {
            var manager = Wiring.Create<SoundManager>("MenuHomeSoundManager", parent);
            var music = manager.GetComponentsInChildren<AudioSource>(true).First(s => s.name == "musicSource");
            music.clip = new AudioClip { name = "HomeBGM" };
            music.loop = true;
            void Listen<T>(Type listener, Type channel, string name, UnityEvent<T> response, UnityAction<T> call)
            {
                UnityEventTools.AddPersistentListener(response, call);
                Wiring.Create(listener, listener.Name, manager.transform).Set("GameEvent", Wiring.Channel(channel, name)).Set("UnityEventResponse", response);
            }
            Listen(typeof(PlayBGMGameEventSOListener), typeof(PlayBGMGameEventSO), "playHomeBGMEvent", new UnityEvent<bool>(), manager.PlayMusicLoop);
            Listen(typeof(StopBGMGameEventSOListener), typeof(StopBGMGameEventSO), "stopHomeBGMEvent", new UnityEvent<bool>(), manager.StopMusic);
            Listen(typeof(SoundGameEventSOListener), typeof(SoundGameEventSO), "Home_SoundGameEventSO", new SoundEvent(), manager.PlaySoundEffect);
        }

        /// <summary>The in-game sound manager (a map's, the battle end's): the in-game sound events, played on its effects source or on their own source.</summary>
        internal static void BuildIngameSound(Transform parent)
        {
            var manager = Wiring.Create<SoundManager>("IngameSoundManager", parent);
            var effects = new SoundEvent();
            UnityEventTools.AddPersistentListener(effects, manager.PlaySoundEffect);
            Wiring.Create<SoundGameEventSOListener>(nameof(SoundGameEventSOListener), manager.transform)
                .Set("GameEvent", Wiring.Channel(typeof(SoundGameEventSO), "Ingame_SoundGameEventSO")).Set("UnityEventResponse", effects);
            var withSource = new SoundWithSourceEvent();
            UnityEventTools.AddPersistentListener(withSource, manager.PlaySoundEffectByAssignSource);
            Wiring.Create<SoundWithSourceGameEventListener>(nameof(SoundWithSourceGameEventListener), manager.transform)
                .Set("GameEvent", Wiring.Channel(typeof(SoundWithSourceGameEventSO), "Ingame_SoundWithSourceGameEventSO")).Set("UnityEventResponse", withSource);
        }

        /// <summary>The settings screen: the privacy link, the sound panel with its 0..100 sliders, the account panel with its email and guest views and the closed email-link panel.</summary>
        static GameObject BuildSettings(Transform parent)
        {
            var screen = Wiring.Create<SettingScreen>("SettingScreenPrefab", parent);
            Wiring.Create<SettingScreenBtns>("SettingScreenBtns", screen.transform);
            foreach (var slider in Wiring.Create<SoundSettingPanelController>("SoundSettingPanel", screen.transform).GetComponentsInChildren<TrailSlider>(true))
            {
                slider.maxValue = 100;
                slider.wholeNumbers = true;
            }
            var account = Wiring.Create<AccountSettingPanelManager>("AccountSettingPanel", screen.transform);
            Nest(account.gameObject, ("_btnLogOutQuaritoId", "_objConnectedQuaritoId"), ("_txtEmail", "_objConnectedQuaritoId"),
                ("_btnLogInQuaritoId", "_objGuestAccount"), ("_btnLogOutGuestQuaritoId", "_objGuestAccount"));
            account.GetComponentInChildren<PURegisterAccountSetting>(true).gameObject.SetActive(false);
            return screen.gameObject;
        }

        /// <summary>The rating popup: five stars, each over its grey cover, the send and close buttons.</summary>
        static GameObject BuildRating(Transform parent)
        {
            var popup = Wiring.Create<PURating>("PopupRating", parent);
            var stars = new Button[5];
            var grey = new GameObject[5];
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i] = Wiring.Create<Button>("star" + (i + 1), popup.transform);
                grey[i] = new GameObject("grey");
                grey[i].transform.SetParent(stars[i].transform, false);
            }
            popup.Set("ratingStarsButtons", stars).Set("greyStars", grey);
            UnityEventTools.AddPersistentListener(Wiring.Create<Button>("sendButton", popup.transform).onClick, popup.OnClickSend);
            UnityEventTools.AddPersistentListener(Wiring.Create<Button>("closeButton", popup.transform).onClick, popup.ClosePopup);
            return popup.gameObject;
        }

        /// <summary>The home menu prefab: the screen with the trophy road's rank, one text per currency, and the boxes' auto-open.</summary>
        static GameObject BuildHomeMenu(Transform parent)
        {
            var home = Wiring.Create<HomeMenuScreen>("home_menu", parent);
            WithPreview(home.gameObject, AddressableKey.GameFeatures_Prefabs.HomeMenuCharacterContainer);
            FindMatch.HomeMenu(home);
            Tutorial.HomeMenu(home);
            Wiring.Create<HomeTrophySetup>("trophy", home.transform);
            foreach (var currency in new[] { CurrencyType.Coin, CurrencyType.Enhancer })
                Wiring.Create<CurrencyTextUI>(currency.ToString(), home.transform)
                    .Set("currencyDataAsset", Wiring.Asset<InventoryDataAsset>().GetCurrencyItemDataAsset(currency));
            Wiring.Create<AutoOpenBoxHomeMenu>("AutoOpenBox", home.transform);
            // The lobby's social interactions the home menu offers, counted for the lobby's analytics.
            foreach (var (name, kind) in new[] { ("friendsButton", LobbyDataModel.InteractType.friend), ("shopButton", LobbyDataModel.InteractType.shop), ("invitePartyButton", LobbyDataModel.InteractType.party) })
            {
                var button = home.GetComponentsInChildren<Button>(true).First(b => b.name == name);
                Wiring.Fill(button.gameObject.AddComponent<LobbyInteractionBehavior>().Set("_btnInteraction", button).Set("_interactionType", kind));
            }
            return home.gameObject;
        }

        /// <summary>Points the window's hero previews at the container prefab that holds the hero's skin.</summary>
        internal static GameObject WithPreview(GameObject window, string container = AddressableKey.GameFeatures_Prefabs.SelectCharacterContainer)
        {
            foreach (var preview in window.GetComponentsInChildren<MinionUIInstantiator>(true)) preview.Set("minionContainerAddrKey", container);
            return window;
        }

        static void Container<T>(GameObject ui, string name, int sortOrder) where T : ContainerLayer
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(ui.transform, false);
            go.AddComponent<T>().SortOrder = sortOrder;
        }

        /// <summary>Moves named children of a built prefab under other named children, as the prefab nests them.</summary>
        internal static GameObject Nest(GameObject root, params (string child, string parent)[] pairs)
        {
            Transform Named(string n) => root.GetComponentsInChildren<Transform>(true).First(t => t.name == n);
            foreach (var (child, parent) in pairs) Named(child).SetParent(Named(parent), false);
            return root;
        }
    }
}
