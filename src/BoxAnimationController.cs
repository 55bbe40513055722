/*
 * Drives one box-opening presentation, in steps the caller runs in order. SetUp loads the meshes,
 * material, colors and particle effect for a box type and locks the press button. PlayBoxIntroduce
 * starts the drop animation, and DoneDropBox unlocks the button. A press locks the button again
 * and raises the SetUp callback. The caller then runs PlayOpenBoxAnimation, whose callback is
 * stored until OnDoneOpenBoxAnimation fires it. PlayBoxExplodeSound shows the effect picked in
 * SetUp.
 */
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class BoxAnimationController : MonoBehaviour
{
	private const string startBoxTrigger = "start";
	private const string openBoxTrigger = "open";

	[SerializeField]
	private Image _imgBackground;

	[SerializeField]
	private Image _imgCornerLeft;

	[SerializeField]
	private Image _imgCornerRight;

	[SerializeField]
	private Image _imgGlow;

	[SerializeField]
	private Animator _openBoxAnimator;

	[SerializeField]
	private List<ParticleBoxType> _openBoxFxs;

	[SerializeField]
	private Button _btnOpenBox;

	[SerializeField]
	private TextMeshProUGUI _txtPress;

	[SerializeField]
	private Transform _boxContainer;

	[SerializeField]
	private AnimationSequencerController _uiAnimation;

	[Header("SO")]
	[SerializeField] private BoxResourceConfigContainerAsset _boxResourceConfig;
	[SerializeField] private AddressableResourceCacheSO _addressableResourceCacheSO;

	[Header("SFX Config")]
	[SerializeField] private SoundGameEventSO sfxEventSO;
	[SerializeField] private SoundItemConfig sfxIntroduceBox;
	[SerializeField] private SoundItemConfig sfxOpenBox;
	[SerializeField] private SoundItemConfig sfxExplodeBox;

	private System.Action _onClickOpenBox;
	[SerializeField] private ParticleSystem _currentOpenBoxFx;
	private System.Action _onDoneOpenBox;

	[SerializeField] private MeshFilter _boxMeshTop;
	[SerializeField] private MeshFilter _boxMeshBottom;
	[SerializeField] private List<MeshRenderer> _listBoxMeshRenderer;

	private void Awake()
	{
		// The listener is added once here, so repeated SetUp calls only swap the stored callback.
		_btnOpenBox.onClick.AddListener(OnUserPressOpenBox);
	}

	public async UniTask SetUp(BoxType boxType, System.Action onClickOpenBox)
	{
		// Stored before the config check, so a press still reaches the caller even when SetUp
		// returns early.
		_onClickOpenBox = onClickOpenBox;

		var boxResourceConfig = _boxResourceConfig.GetBoxResourceConfig(boxType);

		// With no config, the meshes, colors and button state keep whatever the previous setup
		// left.
		if (boxResourceConfig == null)
		{
			return;
		}

		_boxMeshTop.mesh = await _addressableResourceCacheSO.AddressableResourceCache
		                                                    .GetAssetAsync<Mesh>(boxResourceConfig.BoxModelTop);

		_boxMeshBottom.mesh = await _addressableResourceCacheSO.AddressableResourceCache
		                                                       .GetAssetAsync<Mesh>(boxResourceConfig.BoxModelBottom);

		var boxMaterial = await _addressableResourceCacheSO.AddressableResourceCache.GetAssetAsync<Material>(boxResourceConfig.BoxMaterial);

		foreach (var meshRenderer in _listBoxMeshRenderer)
		{
			meshRenderer.material = boxMaterial;
		}

		// Hides the previous type's effect before switching. If the new type has no entry, that
		// same effect stays current and is shown again on explode.
		if (_currentOpenBoxFx)
		{
			_currentOpenBoxFx.gameObject.SetActive(false);
		}

		var boxParticleFx = _openBoxFxs.Find(elem => elem.BoxType == boxType);

		if (boxParticleFx != null)
		{
			_currentOpenBoxFx = boxParticleFx.OpenBoxFX;
		}

		_imgBackground.color = boxResourceConfig.ColorBg;
		_imgCornerLeft.color = boxResourceConfig.ColorCorner;
		_imgCornerRight.color = boxResourceConfig.ColorCorner;
		_imgGlow.color = boxResourceConfig.ImgGlowColor;
		// Press stays locked until DoneDropBox runs.
		_btnOpenBox.enabled = false;
		_txtPress.enabled = false;
	}

	public void PlayBoxIntroduce()
	{
		_uiAnimation.Play();
		// Time 0 restarts the drop state from its start even if it was already playing.
		_openBoxAnimator.PlayInFixedTime(AnimConstants.I_STATE_BOX_DROP, 0);
		_openBoxAnimator.SetBool(AnimConstants.I_BOOL_START_BOX, true);
		sfxEventSO.Raise(sfxIntroduceBox);
	}

	public void DoneDropBox()
	{
		_openBoxAnimator.SetBool(AnimConstants.I_BOOL_START_BOX, false);
		_btnOpenBox.enabled = true;
		_txtPress.enabled = true;
	}

	private void OnUserPressOpenBox()
	{
		// Locked before invoking, so a second click cannot raise the callback twice.
		_txtPress.enabled = false;
		_btnOpenBox.enabled = false;

		_onClickOpenBox?.Invoke();
	}

	public void PlayOpenBoxAnimation(System.Action onDone)
	{
		// Only the latest callback is kept; an earlier one not yet fired is dropped.
		_onDoneOpenBox = onDone;
		_openBoxAnimator.SetTrigger(AnimConstants.I_TRIGGER_OPEN_BOX);
		sfxEventSO.Raise(sfxOpenBox);
	}

	public void PlayBoxExplodeSound()
	{
		_currentOpenBoxFx.gameObject.SetActive(true);
		sfxEventSO.Raise(sfxExplodeBox);
	}
	
	public void OnDoneOpenBoxAnimation()
	{
		_onDoneOpenBox?.Invoke();
	}
}

/// <summary>
/// Pairs a box type with its open effect; Find uses the first matching entry.
/// </summary>
[System.Serializable]
class ParticleBoxType
{
	public BoxType BoxType;
	public ParticleSystem OpenBoxFX;
}
