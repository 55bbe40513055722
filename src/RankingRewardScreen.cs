/*
 * The ranking-reward screen. Initialization wires the close button and reports a ranking
 * interaction to the lobby data. Closing pops "Main_Container" and sets isCloseClicked.
 * GuildToClickClose awaits that flag: it loads the hand-guide prefab once, places it under the
 * close button at _handGuide's pose, and destroys it on close or cancellation.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityEngine.AddressableAssets;
using Cysharp.Threading.Tasks.Linq;

public class RankingRewardScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
{
	[SerializeField] private Button _closeButton;
	[SerializeField] LobbyDataAsset _lobbyDataAsset;
	[SerializeField] Transform _handGuide;
	/// <summary>
	/// Stays true after the first close; GuildToClickClose waits on it.
	/// </summary>
	public AsyncReactiveProperty<bool> isCloseClicked { get; } = new AsyncReactiveProperty<bool>(false);

	private OperationResult<GameObject> _handClickGo;

	public override UniTask Initialize()
	{
		_closeButton.onClick.AddListener(OnClose);
		_lobbyDataAsset.OnInteractAction(LobbyDataModel.InteractType.ranking);
		return base.Initialize();
	}

	private void OnClose()
	{
		var container = UnityScreenNavigator.Runtime.Core.Screen.ScreenContainer.Find("Main_Container");
		container.Pop(true);
		isCloseClicked.Value = true;
	}

	public async UniTask GuildToClickClose(CancellationToken token)
	{
		var targetTransform = _closeButton.gameObject.transform;

		// The loaded prefab is cached, so later guides reuse it without loading again.
		if (_handClickGo.Value == null)
		{
			_handClickGo = await AddressablesManager.LoadAssetAsync<GameObject>("hand_guild_to_click");
		}

		var go = Instantiate(_handClickGo.Value, _handGuide.transform.position, _handGuide.transform.rotation, targetTransform);


		Debug.Log("GuildToClickCloseRR");

		// If the token is cancelled, WaitAsync ends with cancellation and the Destroy below is
		// skipped, so this callback removes the hand instead.
		token.Register(() =>
		{
			Destroy(go);
		});

		await isCloseClicked.WaitAsync(token);

		Destroy(go);
	}

}
