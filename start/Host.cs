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
using Quarito.ThetaAuthAPI;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared.Layers;
using UnityScreenNavigator.Runtime.Interactivity;

namespace Start
{
    public static class Host
    {
        /// <summary>Window keys the game pushes, and the window component each prefab holds.</summary>
        static readonly (string key, string type)[] Windows =
        {
            ("DialogPopup", "DialogPopup"),
            ("home_menu", "MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen"),
            ("character_selector", "MidaTra.Runtime.Features.Minion.MinionScreen"),
            ("character_detail", "MinionDetailScreen"),
            ("equip_cosmetic", "EquipCosmeticScreen"),
            ("cosmetic_detail", "CosmeticDetailScreen"),
            ("user_profile", "MidaTra.Runtime.Features.Profile.UserProfileScreen"),
            ("change_name_profile", "MidaTra.Runtime.Features.Profile.ChangeNameProfile"),
            ("HomeMenuPopup", "HomeMenuPopup"),
            ("BetaNoticePopup", "BetaTestNoticePopup"),
            ("PopupRating", "PURating"),
            ("LeaderboardScreenPrefab", "LeaderboardScreen"),
            ("RankingRewardScreenPrefab", "RankingRewardScreen"),
            ("SettingScreenPrefab", "SettingScreen"),
            ("OpenRewardScreen", "OpenRewardScreen"),
        };

        /// <summary>Registers the scenes, prefabs and assets; the config assets load from the assets folder, the services at serverUrl when given.</summary>
        public static void Setup(string serverUrl)
        {
            Wiring.Reset();
            Wiring.AssetsFolder = AssetsFolder();
            Wiring.IsChannel = IsChannel;
            var settings = Wiring.Asset<HttpSettings>();
            if (serverUrl != null) PointAt(settings, new Uri(serverUrl));
            Wiring.RegisterAsset(nameof(QuaritoUnityHttp), Wiring.Asset<QuaritoUnityHttp>());
            Scenes.Register(Session.FirstScene, BuildFirstScene);
            Wiring.RegisterPrefab(AlertDialog.DialogKey, typeof(AlertDialog));
            foreach (var (key, typeName) in Windows)
            {
                var type = typeof(Constant).Assembly.GetType(typeName);
                if (type != null) Wiring.RegisterPrefab(key, type);
            }
            Wiring.RegisterPrefab("DialogPopup", parent => Nest(Wiring.Create(typeof(Constant).Assembly.GetType("DialogPopup"), "DialogPopup", parent).gameObject,
                ("_btnLeft", "_canvasGroupTwoButton"), ("_btnRight", "_canvasGroupTwoButton"), ("_txtBtnLeft", "_btnLeft"), ("_txtBtnRight", "_btnRight"),
                ("_btnMiddle", "_canvasGroupOneButton"), ("_txtBtnMiddle", "_btnMiddle")));
        }

        /// <summary>Channel assets are one per field name; every other asset type is one shared instance.</summary>
        static bool IsChannel(Type type) =>
            type.Name.Contains("GameEvent") || type.Name.EndsWith("EventSO") || type == typeof(BoolComp) || type == typeof(Vector2Comp) ||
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

        /// <summary>The first scene: the UI root with the event system and the window containers, by layer.</summary>
        static void BuildFirstScene()
        {
            var ui = new GameObject("UI", typeof(RectTransform));
            ui.SetActive(false);
            ui.AddComponent<Canvas>();
            ui.AddComponent<EventSystem>();
            var layers = typeof(Constant).Assembly.GetType("MidaTra.Runtime.Common.UI.GlobalContainerLayerManager");
            ui.AddComponent(layers ?? typeof(ContainerLayerManager));
            Container<ScreenContainer>(ui, "Main_Container", 0);
            Container<ScreenContainer>(ui, "OpenBox_Container", 1);
            Container<ModalContainer>(ui, "Modal_Container", 2);
            Container<ModalContainer>(ui, "Dialog_Container", 3);
            ui.SetActive(true);
        }

        static void Container<T>(GameObject ui, string name, int sortOrder) where T : ContainerLayer
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(ui.transform, false);
            go.AddComponent<T>().SortOrder = sortOrder;
        }

        /// <summary>Moves named children of a built prefab under other named children, as the prefab nests them.</summary>
        static GameObject Nest(GameObject root, params (string child, string parent)[] pairs)
        {
            Transform Named(string n) => root.GetComponentsInChildren<Transform>(true).First(t => t.name == n);
            foreach (var (child, parent) in pairs) Named(child).SetParent(Named(parent), false);
            return root;
        }
    }
}
