/*
 * Keeps an indicator above its parent entity and turned toward the main camera, showing the
 * pointing icon only while the camera follows this entity. The container stays hidden until the
 * countdown event fires. If the game has already started when the object is enabled, the container
 * is shown right away.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class CharacterPointing : MonoBehaviour
{
	[SerializeField] private EntityView entityView;

	[SerializeField] private GameObject pointingIcon;
	
	[SerializeField] private GameObject container;

	[SerializeField] private Vector3 offset;

	[SerializeField] private GameEventVoidSO onStartGameCountDown;

	private Transform camTran;
	private Transform parentTransform;

	async void OnEnable()
	{
		camTran = Camera.main.transform;
		parentTransform = transform.parent;
		onStartGameCountDown?.RegisterEvent(EnablePointingIcon);
		
		// The wait is tied to this object's lifetime through its destroy token.
		await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
		if (GameStateObserver.IsGameStarted())
		{
			EnablePointingIcon();
		}
	}

	void OnDestroy()
	{
		onStartGameCountDown?.UnRegisterEvent(EnablePointingIcon);
	}

	private void EnablePointingIcon()
	{
		if (!camTran)
			camTran = Camera.main.transform;
		if (container)
		{
			container.SetActive(true);
		}
	}

	private void Update()
	{
		CheckCamTargetForPointing();
		// Position is set in Update and facing in LateUpdate, so the look-at uses this frame's
		// position.
		transform.position = parentTransform.position + offset;
	}

	private void LateUpdate()
	{
		transform.LookAt(camTran);
	}

	private void CheckCamTargetForPointing()
	{
		if (entityView && CameraTargetLocator.GetCurrentTargetForCamera() &&
		    CameraTargetLocator.GetCurrentTargetForCamera().EntityView.EntityRef == entityView.EntityRef)
		{
			pointingIcon.SetActive(true);
		}
		else
		{
			pointingIcon.SetActive(false);
		}
	}

	void OnValidate()
	{
		parentTransform = transform.parent;
		if (!entityView && parentTransform)
		{
			entityView = parentTransform.GetComponent<EntityView>();
		}
	}
}
