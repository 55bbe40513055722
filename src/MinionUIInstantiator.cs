/*
 * Shows a minion's 3D model in a RawImage through a model spawner from the shared controller. The
 * first ShowMinion loads a container model by key, takes its skin control and listens for spawned
 * models; later calls only switch the skin. Each spawned model is kept as the current minion.
 * DespawnModel undoes this, so a later ShowMinion sets everything up again.
 */
using Cysharp.Threading.Tasks;
using MidaTra.Runtime.Features.Minion;
using UnityEngine;
using UnityEngine.UI;

public class MinionUIInstantiator : MonoBehaviour
{
    [SerializeField]
    private RawImage rawImgModel;

    [SerializeField]
    private ThreeDUIObjectViewer minionRotateViewer;

    [SerializeField]
    private SkinConfig skinConfig;

    [SerializeField]
    private string minionContainerAddrKey;
    
    private GameObject _currentMinion;
    public GameObject CurrentMinion => _currentMinion;
    
    [SerializeField]
    private float cameraZoomValue = 1;

    private ModelSpawner minionModelSpawner;


    private MenuHomeSkinControl _menuHomeSkinControl;
    public MenuHomeSkinControl MenuHomeSkinControl => _menuHomeSkinControl;

    private AsyncReactiveProperty<Transform> onDoneSpawnMinion = new AsyncReactiveProperty<Transform>(null);

    private void Awake()
    {
        SetUpSpawner();
    }

    /// <summary>
    /// Does nothing while a spawner is held, so Awake and ShowMinion can both call it.
    /// </summary>
    private void SetUpSpawner()
    {
        if (minionModelSpawner != null)
        {
            return;
        }

        minionModelSpawner = ModelsSpawnerController.Instance.GetModelSpawner();
        rawImgModel.enabled = true;
        rawImgModel.texture = minionModelSpawner.DrawingRenderTexture;
        minionRotateViewer.SetupRotateObject(minionModelSpawner);
        // A zoom of 0 is treated as 1, the default.
        if (cameraZoomValue == 0)
        {
            cameraZoomValue = 1;
        }
        minionModelSpawner.SetZoomCamera(cameraZoomValue);
    }


    public async UniTask<Transform> ShowMinion(int skinId)
    {
        SetUpSpawner();

        var skinInfo = skinConfig.GetSkinInfo(skinId);

        if (_menuHomeSkinControl == null)
        {
            GameObject minionContainer = await minionModelSpawner.Show3DModel(minionContainerAddrKey);
       
            _menuHomeSkinControl = minionContainer.GetComponent<MenuHomeSkinControl>();
        
            _menuHomeSkinControl.OnSpawnModel.AddListener(OnSpawnMinionModel);
        }
        
        // Reached when the container has no skin control; nothing is spawned and null is returned.
        if (_menuHomeSkinControl == null)
        {
            return null;
        }

        // SpawnSkin is awaited, so the returned transform is the model this call spawned, or the
        // one already shown for this skin.
        await _menuHomeSkinControl.SpawnSkin(skinInfo.skinId);


        return onDoneSpawnMinion;
    }

    /// <summary>
    /// Runs for every model the skin control spawns, including ones requested by other callers.
    /// </summary>
    private void OnSpawnMinionModel(Transform minionTransform)
    {
        _currentMinion = minionTransform.gameObject;
        onDoneSpawnMinion.Value = minionTransform;
    }


    public void DespawnModel()
    {
        rawImgModel.enabled = false;
        
        if (_menuHomeSkinControl)
        {
            _menuHomeSkinControl.OnSpawnModel.RemoveListener(OnSpawnMinionModel);
            _menuHomeSkinControl = null;
        }
        
        
        // The reference is dropped even when Unity reports the spawner destroyed, so SetUpSpawner
        // fetches a new one next time.
        if (minionModelSpawner)
        {
            minionModelSpawner.DespawnSpawner();
        }
        minionModelSpawner = null;
    }

    private void OnDestroy()
    {
        DespawnModel();
    }
}
