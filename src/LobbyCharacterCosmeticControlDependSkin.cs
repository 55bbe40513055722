/*
 * Loads the resource for one cosmetic slot whose look depends on the current skin. A skin change
 * from ICharacterSkin, or a cosmetic data change, updates the wanted skin or ID and calls
 * TryChangeCosmetic. That method skips repeats, releases the previous config's resource, loads the
 * new one from the addressable cache, and passes control to subclasses through ChangeCosmetic or
 * UnequipCosmetic. OnStartLoadCosmetic fires before each lookup, and ChangeCosmetic raises
 * OnDoneLoadCosmetic, so listeners can wait for a load.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

public abstract class LobbyCharacterCosmeticControlDependSkin<T> : LobbyCharacterCosmeticPoolGameObject where T : ICosmeticResource
{
    public Action OnStartLoadCosmetic;
    public Action OnDoneLoadCosmetic;

    [SerializeField] protected ICharacterSkin _lobbyCharacterSkinControl;
    [SerializeField] protected CosmeticConfigAsset _cosmeticConfig;
    [SerializeField] protected CosmeticAddInType _type;

    protected CosmeticConfigBase _currentCosmeticConfig;
    protected GameObject currentSkin;
    private GameObject cacheSkin;
    protected T _cosmeticResource;
    private int _cacheCosmeticElementID = int.MaxValue;
    /// <summary>
    /// Incremented for each load, so a load that finishes after a newer one has begun can tell that
    /// it is stale.
    /// </summary>
    private int _loadVersion;
    protected override void Awake()
    {
        base.Awake();
        if (_lobbyCharacterSkinControl == null)
        {
            _lobbyCharacterSkinControl = GetComponent<ICharacterSkin>();
        }
        if (_lobbyCharacterSkinControl == null)
        {
            _lobbyCharacterSkinControl = GetComponentInParent<ICharacterSkin>();
        }
        _lobbyCharacterSkinControl?.AssignChangeSkinCallBack(OnChangeSkin);
    }

    protected virtual void OnChangeSkin(GameObject skin, Animator animator)
    {
        // Subclasses that implement IAnimatorAbleSetUp receive the new skin's Animator before the
        // cosmetic reloads.
        if (this is IAnimatorAbleSetUp)
        {
            ((IAnimatorAbleSetUp)this).SetUpAnimator(animator);
        }
        currentSkin = skin.gameObject;
        TryChangeCosmetic();
    }

    internal override async void OnChangeCosmeticData(CosmeticData cosmeticData)
    {
        _currentCosmeticElementID = cosmeticData.GetCosmeticID(_type);
        // Cosmetic data can arrive before any skin exists, so the ID is stored first and the load
        // waits until a skin is set.
        await UniTask.WaitUntil(() => currentSkin != null);
        TryChangeCosmetic();
    }

    protected async void TryChangeCosmetic()
    {
        // Returns early when neither the skin nor the ID has changed since the last attempt, so
        // when both triggers fire for the same state only one load runs.
        if (currentSkin == cacheSkin && _currentCosmeticElementID == _cacheCosmeticElementID)
        {
            return;
        }
        cacheSkin = currentSkin;
        _cacheCosmeticElementID = _currentCosmeticElementID;
        var loadVersion = ++_loadVersion;
        _cosmeticResource = default(T);

        OnStartLoadCosmetic?.Invoke();

        // An ID with no config goes to UnequipCosmetic, and nothing is loaded.
        if (!_cosmeticConfig.TryGetCosmeticResourceConfig(_currentCosmeticElementID, out var config))
        {
            UnequipCosmetic();
            return;
        }
        // The previous config's resource is released before the new config replaces it, so a
        // despawn afterwards releases only the latest config.
        _currentCosmeticConfig?.ReleaseResource(_addressableResourceCacheSO.AddressableResourceCache);
        _currentCosmeticConfig = config;
        var result = await _currentCosmeticConfig.LoadResourceT(_addressableResourceCacheSO.AddressableResourceCache);
        if (loadVersion != _loadVersion)
        {
            // A newer load started during the await and owns the resource and the done event.
            return;
        }

        T resalt;
        // A result of any other resource type logs an error and leaves _cosmeticResource at
        // default.
        if (result is T res)
        {
            resalt = res;
        }
        else
        {
            Debug.LogError($"Invalid Cast ICosmeticResource To {typeof(T)}");
            return;
        }

        _cosmeticResource = resalt;
        ChangeCosmetic();
    }

    protected virtual void UnequipCosmetic()
    {

    }

    protected virtual void ChangeCosmetic()
    {
        OnDoneLoadCosmetic?.Invoke();
    }

    /// <summary>
    /// Adds release of the current config's resource to the pooled object's despawn.
    /// </summary>
    public override void OnNetWorkBehaviourDespawn()
    {
        base.OnNetWorkBehaviourDespawn();
        _currentCosmeticConfig?.ReleaseResource(_addressableResourceCacheSO.AddressableResourceCache);
    }
}
