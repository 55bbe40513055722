/*
 * Renders one addressable 3D model into its own render texture through a dedicated camera. A pool
 * hands it out with InitSpawner, Show3DModel loads and instantiates models by key, and
 * DespawnSpawner tears everything down and returns it through the stored callback. The
 * isLoadingAsset flag and cancelToken let a newer Show3DModel call take over from one that is
 * still in progress.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

public class ModelSpawner : MonoBehaviour
{
	private const int RENDER_TEXTURE_SIZE = 1024;
	private const int DEPTH = 10;
	public Camera cameraObject;
	public Transform content;

	private string                      lastShownKey          = string.Empty;
	private GameObject                  lastObject;
	private CancellationTokenSource     cancelToken;
	private bool                        isLoadingAsset;
	private Action<ModelSpawner>        onDespawnCallback;
	private AddressableResourceCache    addressableResourceCache = new AddressableResourceCache();
	[SerializeField] public UnityEvent<Transform> OnSpawnModel;

	private RenderTexture drawingRenderTexture;
	public RenderTexture DrawingRenderTexture => drawingRenderTexture;
	

	private float defaultCameraSize = 0;

	private void Awake()
	{
		defaultCameraSize = cameraObject.orthographicSize;
	}

	public void InitSpawner(Action<ModelSpawner> inOnDespawnCallback)
	{
		cameraObject.orthographicSize = defaultCameraSize;
		onDespawnCallback = inOnDespawnCallback;
		
		if (!drawingRenderTexture)
		{
			drawingRenderTexture              = new RenderTexture(RENDER_TEXTURE_SIZE, RENDER_TEXTURE_SIZE, DEPTH);
			cameraObject.targetTexture = drawingRenderTexture;
		}
	}

	/// <summary>
	/// A call that arrives during a load waits for that load to finish. A further call cancels the
	/// waiter, whose WaitUntil then throws on cancellation. When a load finishes while a newer call
	/// has set cancelToken, this call skips instantiating and returns the old lastObject, leaving
	/// the newer call to spawn.
	/// </summary>
	public async UniTask<GameObject> Show3DModel(string keyToShow)
	{
		if (cancelToken != null)
		{
			cancelToken.Cancel();
			cancelToken = null;
		}

		// The same key returns the current model without reloading once its load has finished.
		if (lastShownKey == keyToShow && !isLoadingAsset)
		{
			return lastObject;
		}
		
		if (isLoadingAsset)
		{
			cancelToken = new CancellationTokenSource();
			await UniTask.WaitUntil(() => !isLoadingAsset, cancellationToken: cancelToken.Token);
			cancelToken = null;
		}
		
		lastShownKey = keyToShow;
		isLoadingAsset       = true;
		GameObject loadedPrefab = await addressableResourceCache.GetAssetAsync<GameObject>(lastShownKey);
		if (cancelToken == null)
		{
			if (!string.IsNullOrEmpty(lastShownKey))
			{
				Destroy(lastObject);
				cameraObject?.targetTexture?.Release();
				cameraObject?.targetTexture?.DiscardContents();
			}
			
			// Rotation is reset to 180 degrees about Y before each spawn, so a new model starts
			// from the same facing.
			content.rotation = Quaternion.Euler(Vector3.up * 180);
			lastObject       = Instantiate(loadedPrefab, content);
			OnSpawnModel?.Invoke(lastObject.transform);
		}
		isLoadingAsset = false;
		return lastObject;
	}

	/// <summary>
	/// Waits for any load in progress before destroying, so a model that has just been spawned is
	/// not left behind. The destroyed texture tests as false afterwards, so the next InitSpawner
	/// creates a fresh one.
	/// </summary>
	public async void DespawnSpawner()
	{
		OnSpawnModel.RemoveAllListeners();
		if (isLoadingAsset)
		{
			await UniTask.WaitUntil(() => !isLoadingAsset);
		}

		if (lastObject)
		{
			Destroy(lastObject);
		}		

		lastShownKey = string.Empty;

		if (drawingRenderTexture)
		{
			drawingRenderTexture.Release();
			drawingRenderTexture.DiscardContents();
			Destroy(drawingRenderTexture);
		}

		if (cameraObject)
		{
			cameraObject.targetTexture = null;	
		}
		
		addressableResourceCache.UnloadAsyncAllAddressable();
		gameObject?.SetActive(false);
		onDespawnCallback?.Invoke(this);
	}

	/// <summary>
	/// Divides the camera size saved in Awake, so a zoom of 2 on a default size of 5 gives 2.5; the
	/// result does not compound over calls.
	/// </summary>
	public void SetZoomCamera(float zoomValue)
	{
		cameraObject.orthographicSize =  defaultCameraSize / zoomValue;
	}
}
