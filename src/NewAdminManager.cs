/*
 * Runs a debug admin panel that is kept across scene loads. A small button toggles the main panel,
 * and tab buttons switch which content page is shown. Each page's controls either call admin
 * server endpoints or change local settings. Awake wires all controls, hooks Unity's log callback
 * into an in-memory log buffer and fills the game-mode dropdown from the map configs. Other code
 * reads the flags exposed here (multiple account, full game, fake game ids) and subscribes to the
 * glow and footprint id actions. Successful server changes hide the panel and raise syncDataEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cysharp.Threading.Tasks;
using FishNet;
using FishNet.Object;
using FishNet.Transporting;
using Thetan.SkinSO;
using TMPro;
using UnityEngine;
using Quantum;
using Quarito;
using Quarito.BuildSettings;
using Quarito.Internal;
using Quarito.ThetaDataAPI;
using QuaritoService.Models;
using UUnit;
using UnityEngine.UI;

public class NewAdminManager : MonoSingleton<NewAdminManager>
{
    #region Main panel

    [Header("Main panel")]
    [Space(12)]
    public Button btnSmallOpenAdmin;
    public Button btnPanelOpenAdmin;
    public GameObject objMainPanel;

    /// <summary>
    /// Mirrors whether objMainPanel is shown; OnClickButtonAdmin flips it and HidePanel clears it.
    /// </summary>
    private bool isOpen;

    #endregion

    #region Btns list manage

    [Header("List Btns")]
    [Space(16)]

    public Button btnSaveLog;
    public Button btnConnectionLost;
    public Button btnForceDisconnect;
    public Button btnPhotonDisconnect;

    [Space(10)]
    public Button btnAccount;
    public Button btnEndpoint;
    public Button btnGame;
    public Button btnInventory;
    public Button btnTutorial;

    [Header("List Content")]
    [Space(16)]

    public Image imgBGContent;
    public GameObject[] contentObjs;
    /// <summary>
    /// Index into contentObjs of the page currently shown; Awake sets it to 0, so contentObjs needs
    /// at least one entry.
    /// </summary>
    private int curOpenContent = -1;

    #endregion

    #region Admin handle content

    #region Content Account

    [Header("Account")]
    [Space(16)]
    public TMP_InputField inputDeviceId;
    public Toggle toggleMultipleAccount;
    public Button btnApplyDeviceId;

    public TMP_InputField inputBattleCount;
    public Button btnApplyBattleCount;
    
    [Space(10)]
    public TMP_InputField inputAdminAccessToken;
    public Button btnApplyAdminAccessToken;

    #endregion

    #region Content endpoint

    [Header("Endpoint")]
    [Space(12)]
    public Button btnApplyEndpoint;
    public TMP_InputField inputAuthService;
    public TMP_InputField inputDataService;
    public TMP_InputField inputVerifyService;
    public TMP_InputField inputAnalyticService;
    public TMP_InputField inputLeaderboardService;
    public TMP_InputField inputStorageService;

    #endregion

    #region Content Cosmetic

    [Header("Cosmetic")]
    [Space(12)]
    public TMP_InputField inputGlowId;
    public TMP_InputField inputFootprintId;
    public Button btnUnlockAllCosmetic;
    public Button btnApplyGlowId;
    public Button btnApplyFootprintId;

    #endregion

    #region Game flow 

    [Header("Game Flow")]
    [Space(12)]
    public Toggle toggleFull3Game;
    public Toggle toggleApplyChoosedGameMode;
    public TMP_Dropdown dropDownGameMode;
    public GameConfigs gameConfigs;
    public TMP_Dropdown dropDownGameDifficulty;

    #endregion

    #region RankingReward 

    [Header("RankingReward")]
    [Space(12)]
    public TMP_InputField inputTrophy;
    public Button btnAddTrophy;
    public UserRankingRewardDataAsset userRankingRewardData;
    public List<FakeConfigGame> listFakeGameIdMatchFound = new List<FakeConfigGame>();

    [Serializable]
    public class FakeConfigGame
    {
        public int Item1;
        public List<int> Item2;
    }

    #endregion

    #region Inventory

    [Header("Currency")]
    public TMP_InputField inputEnhancer;
    public Button btnAddEnhancer;

    [Header("Currency")]
    public TextMeshProUGUI txtBattleCount;
    public Toggle toggleIsFakeBattleCount;
    
    [Header("Data")]
    [Space(12)]
    public AdminDataAsset adminDataAsset;
    public CosmeticConfigAsset cosmeticConfigAsset;
    public PlayerDataAsset mainPlayerDataAsset;
    public CosmeticDataAsset cosmeticDataAsset;
    public DeviceDataAsset deviceIdDataAsset;
    public CurrencyItemDataAsset enhancerItemDataAsset;
    
    [Header("Event")]
    [Space(12)]
    public GameEventVoidSO syncDataEvent;
    #endregion
    #endregion

    protected override void Awake()
    {
        DontDestroyOnLoad(gameObject);
        base.Awake();

        btnSmallOpenAdmin.gameObject.SetActive(true);

        objMainPanel.SetActive(false);

        btnSmallOpenAdmin.onClick.AddListener(OnClickButtonAdmin);
        btnPanelOpenAdmin.onClick.AddListener(OnClickButtonAdmin);
        // hide all content, except the first one
        for (int i = 1; i < contentObjs.Length; i++)
        {
            // Every page except index 0 is hidden, and index 0 is then shown, matching the Account
            // tab's index below.
            contentObjs[i].SetActive(false);
        }

        curOpenContent = 0;
        contentObjs[curOpenContent].SetActive(true);

        // Tab indices 0 to 4 follow the button order, and each tab passes its own image colour so
        // the content background takes that tab's colour.
        btnAccount.onClick.AddListener(() =>
        {
            OnClickButtonShowContent(0, btnAccount.image.color);
        });
        btnEndpoint.onClick.AddListener(() =>
        {
            OnClickButtonShowContent(1, btnEndpoint.image.color);
        });
        btnGame.onClick.AddListener(() =>
        {
            OnClickButtonShowContent(2, btnGame.image.color);
        });
        btnInventory.onClick.AddListener(() =>
        {
            OnClickButtonShowContent(3, btnInventory.image.color);
        });
        btnTutorial.onClick.AddListener(() =>
        {
            OnClickButtonShowContent(4, btnTutorial.image.color);
            // This runs on every Tutorial click, even when that page is already open or the index
            // is rejected.
            ShowBattleCount();
        });

        btnSaveLog.onClick.AddListener(CaptureScreenAndShareLog);
        btnConnectionLost.onClick.AddListener(NetworkAvailabilityHandler.Instance.AdminTestConnectionLost);
        btnForceDisconnect.onClick.AddListener(OnClickDisconnect);
        btnPhotonDisconnect.onClick.AddListener(PhotonManager.Instance.DisconnectAdmin);

        toggleMultipleAccount.onValueChanged.AddListener(OnChangeMultipleAccountValue);
        btnApplyDeviceId.onClick.AddListener(AdminSetDeviceId);
        btnApplyBattleCount.onClick.AddListener(AdminChangeBattleCount);

        // Removing before adding leaves HandleLog subscribed exactly once, because removing a
        // handler that was never added does nothing.
        DisableLog();
        EnableLog();
        btnApplyEndpoint.onClick.AddListener(ApplyEndPoint);
        btnApplyGlowId.onClick.AddListener(ApplyGlowID);
        btnApplyFootprintId.onClick.AddListener(ApplyFootprintID);
        btnUnlockAllCosmetic.onClick.AddListener(OnClickUnlockAllCosmetic);

        btnAddEnhancer.onClick.AddListener(OnClickAddEnhancer);
        btnAddTrophy.onClick.AddListener(AddTrophy);
        toggleIsFakeBattleCount.onValueChanged.AddListener(SetIsFakeBattleCount);

        btnApplyAdminAccessToken.onClick.AddListener(ApplyAdminAccessToken);
        
        // default value
        isMultipleAccount = false;
        // Resetting the toggle after its listener is attached keeps the toggle and
        // isMultipleAccount in step.
        toggleMultipleAccount.isOn = false;

        // Map asset names are appended after any options already in the dropdown, in AllMapConfig
        // order.
        foreach (var mapConfig in gameConfigs.AllMapConfig)
        {
            dropDownGameMode.options.Add(new TMP_Dropdown.OptionData(){
                text = mapConfig.mapAssetName
            });
        }
    }

    void OnClickButtonAdmin()
    {
        isOpen = !isOpen;
        objMainPanel.SetActive(isOpen);
    }

    void OnClickButtonShowContent(int indexToOpen, Color colorToChange)
    {
        // Clicking the open tab or an index outside contentObjs changes nothing, not even the
        // background colour.
        if (indexToOpen == curOpenContent || indexToOpen < 0 || indexToOpen >= contentObjs.Length)
        {
            return;
        }

        contentObjs[curOpenContent].SetActive(false);

        curOpenContent = indexToOpen;
        contentObjs[curOpenContent].SetActive(true);

        imgBGContent.color = colorToChange;
    }

    void HidePanel()
    {
        isOpen = false;
        objMainPanel.SetActive(false);
    }

    #region Account

    public void AdminSetDeviceId()
    {
        var newDeviceId = inputDeviceId.text;
        deviceIdDataAsset.SetDeviceId(newDeviceId);
    }

    void ApplyAdminAccessToken()
    {
        var newAdminAccessToken = inputAdminAccessToken.text;
        // The text is read before the field is cleared, so the token is applied but does not stay
        // on screen.
        inputAdminAccessToken.text = string.Empty;
        QuaritoUnityHttp.Settings.UpdateAdminAccessToken(newAdminAccessToken);
    }

    public void AdminChangeBattleCount()
    {
        // Text that is not an integer returns without a request or any message.
        if(!int.TryParse(inputBattleCount.text, out var newBattleCount))
        {
            return;
        }
        // The current trophy count is sent unchanged along with the new battle count. On success
        // the panel hides and syncDataEvent is raised; on failure the error code is logged as a
        // WSErrorCode.
        ThetaDataAPI.AdminChangeBattleCount(
            mainPlayerDataAsset.UserId,
            newBattleCount,
            userRankingRewardData.CurUserTrophy,
            (obj) =>
            {
                HidePanel();
                syncDataEvent.Raise();
            },
            (QuaritoResponseError error) =>
            {
                CommonLog.LogError($"NewAdminManager AdminChangeBattleCount is error: {(WSErrorCode)error.Code}");
            });
    }

    #region Multiple account

    private bool isMultipleAccount;

    /// <summary>
    /// is allow running multiple player
    /// </summary>
    public bool IsMultipleAccount => isMultipleAccount;

    void OnChangeMultipleAccountValue(bool valueChange)
    {
        isMultipleAccount = valueChange;
    }

    #endregion

    #endregion

    #region Log

    void DisableLog()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void EnableLog()
    {
        Application.logMessageReceived += HandleLog;
    }

    /// <summary>
    /// Buffer that HandleLog appends to for the whole lifetime of this object; ScreenShotAndShare
    /// writes it out, and nothing here clears it.
    /// </summary>
    string logEntry;

    public void HandleLog(string logString, string stackTrace, UnityEngine.LogType logType)
    {
        // date holds a complete exception entry: time, type, message, stack trace and a trailing
        // newline.
        var date = string.Format("{0} {1} \n {2} \n {3} \n {4}",
            System.DateTime.Now,
            logType, logString,
            stackTrace, System.Environment.NewLine);


        // Exceptions keep their stack trace, Log and Error entries keep only time, type and
        // message, and Warning and Assert messages are not recorded.
        if (logType == LogType.Exception)
        {
            logEntry += date;
        }
        else if (logType == LogType.Log || logType == LogType.Error)
        {
            logEntry +=
                $"{System.DateTime.Now} {logType} \n" +
                logString
                + $" \n {System.Environment.NewLine} ";
        }
    }

    Dictionary<int, int> customActionRequestCount = new Dictionary<int, int>();

    /// <summary>
    /// The first call for an action creates its count at 0 and then increments it, so it reads 1.
    /// </summary>
    public void CallRequestCountIncrease(int action)
    {
        if (!customActionRequestCount.ContainsKey(action))
        {
            customActionRequestCount.Add(action, 0);
        }

        customActionRequestCount[action]++;
    }

    static string playerInfo = "PlayerId: {0}___TokenId: {1}___HeroIdUsing: {2}___Region: {3}___PartyID: {4}__Version: {5}";
    static string actionCallDebugStr = "Id: {0} __ {1} times\n";
    void CaptureScreenAndShareLog()
    {
        try
        {
            // Capacity is a rough estimate of 30 characters per action plus 40 for the header: 3
            // actions give 130. The builder grows past it if needed.
            var logOrderCustomAction = new StringBuilder(customActionRequestCount.Count * 30 + 40);
            logOrderCustomAction.Append("Count call request from custom server\n");
            foreach (var rsCallCount in customActionRequestCount)
            {
                logOrderCustomAction.AppendFormat(actionCallDebugStr, rsCallCount.Key, rsCallCount.Value);
            }

            CommonLog.LogError(logOrderCustomAction.ToString());
        }
        catch (Exception err)
        {

            CommonLog.Log("Missing admin log: " + err.StackTrace);
        }
        finally
        {
            // The finally block runs whether or not the summary succeeded, so the panel always
            // hides and the screenshot coroutine always starts.
            HidePanel();
            StartCoroutine(ScreenShotAndShare());
        }
    }
    
    IEnumerator ScreenShotAndShare()
    {
        // Waiting for the panel to become inactive and then for the end of the frame keeps the
        // admin UI out of the capture, which is taken after rendering.
        yield return new WaitUntil(() => !objMainPanel.activeSelf);
        yield return new WaitForEndOfFrame();
        // The screenshot and the log share one timestamped base name, so each .png pairs with a
        // .txt. At one-second resolution, two saves in the same second reuse the names.
        var nameFile = $"ScreenShot-{DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")}";
        var path = Application.persistentDataPath + "/" + nameFile + ".png";

        //Save
        ScreenCapture.CaptureScreenshot(nameFile + ".png");

        //save log

        var pathLog = Application.persistentDataPath + "/" + nameFile + ".txt";

        // The writer opens in append mode, so an existing file with this name gets the log added
        // to its end.
        StreamWriter writer = new StreamWriter(pathLog, true);
        writer.WriteLine(logEntry);
        writer.Close();
        //Clipboard
        Utils.CopyToClipboard(logEntry);
        Debug.Log(logEntry);
    }

    #endregion

    void ApplyEndPoint()
    {
        // Only non-empty inputs overwrite a setting; blank fields leave the current URL as it is.
        var settings = QuaritoUnityHttp.Settings;
        if (!string.IsNullOrEmpty(inputAuthService.text)) settings.AuthServiceURL = inputAuthService.text;
        if (!string.IsNullOrEmpty(inputDataService.text)) settings.DataServiceURL = inputDataService.text;
        if (!string.IsNullOrEmpty(inputAnalyticService.text)) settings.AnalyticServiceURL = inputAnalyticService.text;
        if (!string.IsNullOrEmpty(inputLeaderboardService.text)) settings.LeaderBoardServiceURL = inputLeaderboardService.text;
    }

    #region General Flow

    public bool IsFullGame => isFullGame;
    
    bool isFullGame;

    /// <summary>
    /// Plain stored flag; this class only exposes it through the property below and never reads or
    /// sets it itself.
    /// </summary>
    bool cachedFullGameForCurrentmatch;
    public bool CachedFullGameForCurrentmatch
    {
        get => cachedFullGameForCurrentmatch;
        set => cachedFullGameForCurrentmatch = value;
    }
    /// <summary>
    /// Sets the value IsFullGame reports; Awake attaches no listener to it.
    /// </summary>
    public void OnClickToggleFullGame(bool isToggleOn)
    {
        isFullGame = isToggleOn;
    }

    /// <summary>
    /// Read from the toggle on every access, so it always reflects the current toggle state.
    /// </summary>
    public bool IsUseFakeGameIds => this.toggleApplyChoosedGameMode.isOn;

    #endregion

    #region Inputs

    void ApplyGlowID()
    {
        if(!int.TryParse(this.inputGlowId.text, out var glowId))
        {
            return;
        }

        // Invalid text does nothing, and with no subscribers the parsed id is dropped.
        OnChangeGlowID?.Invoke(glowId);
    }

    public Action<int> OnChangeGlowID;

    void ApplyFootprintID()
    {
        if(!int.TryParse(this.inputFootprintId.text, out var footprintId))
        {
            return;
        }
        
        OnChangeFootprintID?.Invoke(footprintId);
    }
    
    public Action<int> OnChangeFootprintID;

    #endregion

    private void OnClickUnlockAllCosmetic()
    {
        // One request entry per cosmetic config, each of kind COSMETIC_ADD_IN with amount 5; the
        // list capacity is preset to the config count.
        var listItem = new List<AdminAddItemModel>(cosmeticConfigAsset.DictCosmeticConfig.Count);
        foreach (var cosConfigPair in cosmeticConfigAsset.DictCosmeticConfig)
        {
            var cosConfig = cosConfigPair.Value;
            listItem.Add(new AdminAddItemModel
            {
                kind = (int) InventoryItemType.COSMETIC_ADD_IN,
                type = cosConfig.CosmeticId,
                amount = 5
            });
        }
        
        var itemInventoryRequest= new AdminAddItemInventoryRequest
        {
            userId = mainPlayerDataAsset.UserId,
            items = listItem
        };

        // Only a success callback is given; each returned inventory item is added to
        // cosmeticDataAsset.
        ThetaDataAPI.AdminAddItemInventory(
            itemInventoryRequest,
            (List<InventoryItemData> response) =>
            {
                // add inventory item to asset
                foreach (var itemData in response)
                {
                    cosmeticDataAsset.AddNewItem(itemData);
                }
            });
    }
    
    private void OnClickAddEnhancer()
    {
        // Text that is not an integer returns without sending a request.
        if (!int.TryParse(inputEnhancer.text, out var numEnhancer)) return;

        var itemInventoryRequest = new AdminAddItemInventoryRequest
        {
            userId = mainPlayerDataAsset.UserId,
            items = new List<AdminAddItemModel>
            {
                new AdminAddItemModel
                {
                    kind = (int)InventoryItemType.DEFAULT,

                    type = (int) ThetaDataAPI.DefaultItemType.ENHANCE_CRATE,
                    amount = numEnhancer
                }
            }
        };

        ThetaDataAPI.AdminAddItemInventory(
            itemInventoryRequest,
            (List<InventoryItemData> response) =>
            {
                // On success the local enhancer value changes by the amount that was requested,
                // not by anything read from the response.
                enhancerItemDataAsset.TryChangeValue(numEnhancer);
            });
    }

    void AddTrophy()
    {
        // Zero or non-integer input sends nothing; negative numbers go to the server as typed.
        if (int.TryParse(inputTrophy.text, out int numberInput))
        {
            if (numberInput != 0)
            {
                ThetaDataAPI.AdminAddTrophy(
                    mainPlayerDataAsset.UserId,
                    numberInput,
                    (obj) =>
                    {
                        HidePanel();
                        syncDataEvent.Raise();
                    },
                    (QuaritoResponseError error) =>
                    {
                        CommonLog.LogError($"NewAdminManager AddTrophy is error: {(WSErrorCode)error.Code}");
                    });
            }
        }  
        
        // The field is cleared in every case, even after a failed parse and before the server
        // answers.
        inputTrophy.text = string.Empty;
    }

    // required tropy to get bonus
    int[] requireTropy = new int[]
    {
        0,
        220,
        478,
        789,
        1177,
        1679,
        2357,
        3317,
        4748,
        7006
    };

    

    void ShowBattleCount()
    {
        // Shows the battle count currently held in mainPlayerDataAsset, not a fresh server value.
        txtBattleCount.text = mainPlayerDataAsset.BattleCount.ToString();
    }

    void SetIsFakeBattleCount(bool value)
    {
        // Only forwards the toggle state to adminDataAsset.
        adminDataAsset.SetIsFakeBattleCount(value);
    }

    /// <summary>
    /// Not wired to any button in Awake. On success it hides the panel and raises syncDataEvent
    /// like the other admin calls, and on failure it logs the error code.
    /// </summary>
    public void UnlockAllMinion()
    {
        ThetaDataAPI.AdminUnlockAllMinion(
            mainPlayerDataAsset.UserId,
            (obj) =>
            {
                HidePanel();
                syncDataEvent.Raise();
            },
            (QuaritoResponseError error) =>
            {
                CommonLog.LogError($"NewAdminManager UnlockAllMinion is error: {(WSErrorCode)error.Code}");
            });
    }
    
    private void OnClickDisconnect()
    {
        // Only forwards to NetworkAvailabilityHandler.ForceDisconnect.
        NetworkAvailabilityHandler.Instance.ForceDisconnect();
    }
}
