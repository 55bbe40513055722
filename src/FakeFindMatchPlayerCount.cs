/*
 * Shows a simulated "found / needed" player counter while matchmaking runs. A start event resets
 * the count to zero and derives a random tick interval from the wait time. Update then adds a
 * random amount on each tick and stops one short of the maximum, so only the match-found event
 * shows the full count. Cancel just stops ticking and leaves the text as it was. The maximum is
 * read from the tutorial asset on every use, so it is recomputed for the start, each tick and the
 * final display.
 */
using TMPro;
using UnityEngine;

public class FakeFindMatchPlayerCount : MonoBehaviour
{
    [SerializeField] private GameEventVoidSO _onStartFindMatchEvent;
    [SerializeField] private GameEventFloatSO _onStartFindMatchWithEstTimeEvent;
    [SerializeField] private GameEventVoidSO _onMatchFoundEvent;
    [SerializeField] private GameEventVoidSO _onCancelFindMatchEvent;
    [SerializeField] private TutorialDataAsset _tutorialDataAsset;
    [SerializeField] private TextMeshProUGUI _txtPlayerCount;

    [Header("Config")]
    [SerializeField] private float _defaultFindMatchWaitTime;
    [SerializeField] private int _randomIncreaseMin;
    [SerializeField] private int _randomIncreaseMax;
    
    private float _randomIntervalMin;
    private float _randomIntervalMax;
    
    private int _currentPlayer;
    private bool _isCounting;
    private float _delay;
    
    private const string PLAYER_COUNT_FORMAT = "{0} / {1}";

    private void Awake()
    {
        _onStartFindMatchEvent.RegisterEvent(PlayFakePlayerCountFindMatch);
        _onStartFindMatchWithEstTimeEvent.RegisterEvent(PlayFakePlayerCountFindMatch);
        _onMatchFoundEvent.RegisterEvent(HandleMatchFound);
        _onCancelFindMatchEvent.RegisterEvent(HandleCancelFindMatch);
    }

    private void OnDestroy()
    {
        _onStartFindMatchEvent.UnRegisterEvent(PlayFakePlayerCountFindMatch);
        _onStartFindMatchWithEstTimeEvent.UnRegisterEvent(PlayFakePlayerCountFindMatch);
        _onMatchFoundEvent.UnRegisterEvent(HandleMatchFound);
        _onCancelFindMatchEvent.UnRegisterEvent(HandleCancelFindMatch);
    }

    private void Update()
    {
        if (!_isCounting)
        {
            return;
        }

        // _delay counts down in frame time, and a new interval and increase are drawn only once it
        // reaches zero or below.
        _delay -= Time.deltaTime;
        if (_delay > 0)
        {
            return;
        }

        _delay = Random.Range(_randomIntervalMin, _randomIntervalMax);
        // The int overload of Random.Range excludes its upper bound, so with min 1 and max 3 the
        // increase is 1 or 2.
        var increase = Random.Range(_randomIncreaseMin, _randomIncreaseMax);
        _currentPlayer += increase;
        
        var maxPlayerCount = GetMaxPlayerCount();
        // Clamping to maxPlayerCount - 1 keeps the fake count from showing a full match: with a
        // maximum of 10 and a count of 8 plus 3, the text shows 9 / 10 and counting stops just
        // below.
        _currentPlayer = Mathf.Clamp(_currentPlayer, 0, maxPlayerCount - 1);
        _txtPlayerCount.text = string.Format(PLAYER_COUNT_FORMAT, _currentPlayer, maxPlayerCount); 
        
        if (_currentPlayer == maxPlayerCount - 1)
        {
            _isCounting = false;
        }
    }

    private void PlayFakePlayerCountFindMatch()
    {
        // The void start event carries no estimate, so the configured default wait time is used.
        PlayFakePlayerCountFindMatch(_defaultFindMatchWaitTime);
    }
    
    private void PlayFakePlayerCountFindMatch(float estimatedWaitTime)
    {
        // A zero or negative estimate also falls back to the default.
        if (estimatedWaitTime <= 0)
        {
            estimatedWaitTime = _defaultFindMatchWaitTime;
        }
        _isCounting = true;
        _currentPlayer = 0;
        
        var maxPlayerCount = GetMaxPlayerCount();
        _txtPlayerCount.text = string.Format(PLAYER_COUNT_FORMAT, 0, maxPlayerCount);

        // Each bound is the time its increase would take at maxPlayerCount players per
        // estimatedWaitTime: with a 10 s estimate, increases 1 to 3 and 10 players, ticks come
        // every 1 to 3 s.
        _randomIntervalMin = estimatedWaitTime * _randomIncreaseMin / maxPlayerCount;
        _randomIntervalMax = estimatedWaitTime * _randomIncreaseMax / maxPlayerCount;
        _delay = Random.Range(_randomIntervalMin, _randomIntervalMax);
    }

    private void HandleMatchFound()
    {
        _isCounting = false;
        var maxPlayerCount = GetMaxPlayerCount();
        _txtPlayerCount.text = string.Format(PLAYER_COUNT_FORMAT, maxPlayerCount, maxPlayerCount); 
    }

    private int GetMaxPlayerCount()
    {
        // In the first two tutorial sections the match holds the tutorial bots plus the local
        // player, so 3 bots give 4; otherwise the first per-round maximum in the list is used.
        if (_tutorialDataAsset.IsInFirstSectionTutorial() || _tutorialDataAsset.IsInSecondSectionTutorial())
        {
            return _tutorialDataAsset.GetBotTutAmount() + 1;
        }
        return  _tutorialDataAsset.ListMaxPlayerPerRound[0];
    }
    
    private void HandleCancelFindMatch()
    {
        _isCounting = false;
    }
}
