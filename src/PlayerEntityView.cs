/*
 * Keeps the views of player and bot entities in a static list and remembers the one the local
 * client controls. Registration waits until the view has an entity and the verified frame holds
 * that entity with a player or bot component. It then adds the view and, for a local player, sets
 * LocalPlayerEntityView, which other scripts wait on.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class PlayerEntityView : MonoBehaviour
{
	/// <summary>
	/// This registry is shared across all instances. It is emptied on game over, and destroyed views remove themselves.
	/// </summary>
	public static List<PlayerEntityView> NetworkPlayerEntityViews = new List<PlayerEntityView>();
	internal static PlayerEntityView LocalPlayerEntityView;
	
	[SerializeField] private EntityView entityView;
	

	private void Awake()
	{
		SetUpPlayerEntity();
		QuantumEvent.Subscribe<EventGameOver>(this, HandleGameOver);
	}

	void HandleGameOver(EventGameOver callback)
	{
		NetworkPlayerEntityViews.Clear();
	}

	private async void SetUpPlayerEntity()
	{
		// The waits resolve in order, so the later lambdas can rely on a non-default entity ref
		// and a non-null verified frame.
		await UniTask.WaitUntil(()=>entityView.EntityRef != default);

		await UniTask.WaitUntil(()=>QuantumGameUpdater.verifyFrame != null);
		
		await UniTask.WaitUntil(()=>QuantumGameUpdater.verifyFrame.Exists(entityView.EntityRef));

		await UniTask.WaitUntil(() => QuantumGameUpdater.verifyFrame.Has<PlayerComp>(entityView.EntityRef) ||
		                              QuantumGameUpdater.verifyFrame.Has<BotControllerComp>(entityView.EntityRef), cancellationToken: this.GetCancellationTokenOnDestroy());

		InitEntityView(QuantumGameUpdater.verifyFrame);
	}

	private unsafe void InitEntityView(Frame f)
	{
		if (f.Unsafe.TryGetPointer<PlayerComp>(entityView.EntityRef, out var playerComp))
		{
			// Only entities with a PlayerComp can become the local view; all others are only added
			// to the list.
			if (QuantumRunner.Default.Session.IsLocalPlayer((int)playerComp->playerRef))
			{
				LocalPlayerEntityView = this;
			}
		}

		NetworkPlayerEntityViews.Add(this);
	}

	private unsafe void OnDestroy()
	{
		NetworkPlayerEntityViews.Remove(this);
		// Without a running session nothing more can be checked, but the view has already left the
		// list.
		if (QuantumRunner.Default == null || QuantumRunner.Default.Session == null)
			return;
		Frame f = QuantumGameUpdater.verifyFrame;

		if (f == null || entityView == null ||
		    
		    QuantumRunner.Default == null ||
		    QuantumRunner.Default.Session == null)
			return;
	  
		
		// Only the local player's view clears the static reference. The object was already removed from
		// NetworkPlayerEntityViews at the start of this method.
		if (f.Unsafe.TryGetPointer<PlayerComp>(entityView.EntityRef, out var playerComp))
		{
			if (QuantumRunner.Default.Session.IsLocalPlayer((int)playerComp->playerRef))
			{
				LocalPlayerEntityView = null;
			}
		}
	}

	public EntityView EntityView => entityView;
}
