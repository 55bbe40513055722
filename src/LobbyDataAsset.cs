/*
 * ScriptableObject holding the current lobby session: where the player came from and where they
 * leave to, the room id, when the room was joined and how often each lobby feature was used.
 * Loading resets the model to its defaults and hooks the room join and leave events. Those events
 * stamp the start time, clear the counts and send waiting-room analytics.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LobbyDataAsset", menuName = "Data/LobbyDataAsset")]
public class LobbyDataAsset : RealTimeLoadData<LobbyDataModel>
{
    [Header("Analytic Event")]
    [Space(16)]
    [SerializeField] private ThetanAnalyticAsset _thetanAnalyticAsset;
    
    [Header("Event")]
    [Space(16)]
    [SerializeField] private GameEventVoidSO _onJoinRoomSuccessSO;
    [SerializeField] private GameEventVoidSO _onLeaveRoomSuccessSO;
    
    public LobbyDataModel.LobbySourceInType LobbySourceIn
    {
        get => dataModel.lobbySourceIn;
        set => dataModel.lobbySourceIn = value;
    }
        
    public LobbyDataModel.LobbySourceOutType LobbySourceOut
    {
        get => dataModel.lobbySourceOut;
        set => dataModel.lobbySourceOut = value;
    }
    
    public string RoomId
    {
        get => dataModel.roomId;
        set => dataModel.roomId = value;
    }
    
    public int StartTimeInLobby => dataModel.startTimeInLobby;
    public int[] InteractCountArr => dataModel.interactCountArr;

    public override void CheckAndLoadDataRealTime()
    {
        dataModel = DataCreatorUtils.CreateDefaultInstance<LobbyDataModel>();
        // Unregistering before registering keeps a single subscription to each event even if
        // loading runs more than once on the same asset.
        _onJoinRoomSuccessSO.UnRegisterEvent(OnJoinRoomSuccess);
        _onLeaveRoomSuccessSO.UnRegisterEvent(OnLeaveRoomSuccess);
        _onJoinRoomSuccessSO.RegisterEvent(OnJoinRoomSuccess);
        _onLeaveRoomSuccessSO.RegisterEvent(OnLeaveRoomSuccess);
        
        base.CheckAndLoadDataRealTime();
    }
    
    private void OnJoinRoomSuccess()
    {
        // Stores the join time as a timestamp in seconds, as an int.
        dataModel.startTimeInLobby = Quarito.Utils.GetTimestampSecond();
        _thetanAnalyticAsset.LogWaitingRoomStart();
    }

    private void OnLeaveRoomSuccess()
    {
        _thetanAnalyticAsset.LogWaitingRoomEnd();
        // The counts are zeroed only after the end event is logged.
        dataModel.ResetInteractCount();
    }
    
    public void OnInteractAction(LobbyDataModel.InteractType interactType)
    {
        // The enum value is the array index, so dance is slot 4; the array must already be sized
        // by SetDefault.
        dataModel.interactCountArr[(int)interactType]++;
    }
}
