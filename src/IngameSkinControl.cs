/*
 * Swaps a character's placeholder skin for the skin chosen in the Quantum simulation. Start finds
 * the linked EntityView, waits until the verified frame holds that entity, reads the skin id from
 * its RuntimePlayerDataComp, and instantiates the matching addressable prefab under this
 * transform. Listeners receive the new transform and, when present, its Animator. OnDestroy
 * releases the loaded instance and cancels any pending wait.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using Quantum.Prototypes;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using Debug = System.Diagnostics.Debug;

/// <summary>
/// this should in Player. Skin show in here
/// </summary>
public class IngameSkinControl : MonoBehaviour, ICharacterSkin
{
    [SerializeField]
    private EntityView entityView;
    [SerializeField]
    private GameObject currentSkin;
    [SerializeField]
    private UnityEvent<Transform> onDoneInstantiate;

    /// <summary>
    /// Raised only when the loaded skin has an Animator; AssignChangeSkinCallBack adds listeners to
    /// it.
    /// </summary>
    internal UnityEvent<GameObject, Animator> onDoneInstatiateAnimator = new UnityEvent<GameObject, Animator>();
    private AsyncOperationHandle<GameObject> loadSkinHandle;

    private System.Threading.CancellationTokenSource _cancellationTokenSource = new System.Threading.CancellationTokenSource();

    private async void Start()
    {
        // Runs the editor lookup here too, so entityView is set at runtime even if the field was
        // left empty.
        OnValidate();
        if (currentSkin)
        {
            currentSkin.SetActive(true);
        }

        if (entityView)
        {
            // Bounds the wait below, so the token cancels it if the entity never shows up in time.
            _cancellationTokenSource.CancelAfter(MathUtils.ToMiliSeconds(5));
            await UniTask.WaitUntil(() => QuantumGameUpdater.verifyFrame != null && QuantumGameUpdater.verifyFrame.Exists(entityView.EntityRef),
                cancellationToken: _cancellationTokenSource.Token);
            
            Frame verifyFrame = QuantumGameUpdater.verifyFrame;

            if (_cancellationTokenSource.IsCancellationRequested)
                return;
            
            if (verifyFrame.TryGet<RuntimePlayerDataComp>(entityView.EntityRef, out RuntimePlayerDataComp playerDataComp))
            {
                // A default id means no skin was assigned, so the placeholder stays.
                if (playerDataComp.Skin.Id == default)
                    return;
                SkinDataConfigAsset skinDataConfig = verifyFrame.FindAsset<SkinDataConfig>(playerDataComp.Skin.Id).GetUnityAsset();

                try
                {
                    loadSkinHandle = Addressables.InstantiateAsync(skinDataConfig.SkinAssetReference, transform);
                    var instance = await loadSkinHandle;
                    onDoneInstantiate?.Invoke(instance.transform);

                    var animator = instance.GetComponent<Animator>();
                    if (animator)
                    {
                        onDoneInstatiateAnimator?.Invoke(instance, animator);
                    }

                    // On a load failure the exception jumps to the catch before this line, so the
                    // placeholder remains visible.
                    Destroy(currentSkin);
                }
                catch
                {
                    CommonLog.LogError($"IngameSkinControl Start error {skinDataConfig.skinId}");
                }
            }
        }
    }

    private void OnDestroy()
    {
        // The handle is valid only once InstantiateAsync has run, so objects that never loaded a
        // skin release nothing.
        if (loadSkinHandle.IsValid())
        {
            Addressables.ReleaseInstance(loadSkinHandle);
        }

        _cancellationTokenSource.Cancel();
    }

    private void OnValidate()
    {
        if (!entityView)
        {
            entityView = GetComponent<EntityView>();
        }

        if (!entityView)
        {
            entityView = GetComponentInParent<EntityView>();
        }
    }

    public void AssignChangeSkinCallBack(System.Action<GameObject, Animator> calback)
    {
        onDoneInstatiateAnimator.AddListener(new UnityAction<GameObject, Animator>(calback.Invoke));
    }
}
