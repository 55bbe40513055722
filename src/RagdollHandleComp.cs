/*
 * Turns the animation controller's fly flag on while the character is in either ragdoll state, and
 * off otherwise. The last written value is kept in isFlying, so the animator changes only on a
 * transition. Because isFlying starts false, the first write happens on entering a ragdoll state.
 */
using Quantum;
using Quantum.Physics3D;
using UnityEngine;


public class RagdollHandleComp : QuantumCallbacks
{
	[SerializeField] private EntityView entityView;
	[SerializeField] private CharacterAnimationController animComp;

	private bool isFlying = false;

	private void Start()
	{
		// Resolves the references at runtime too, since OnValidate otherwise runs only in the
		// editor.
		OnValidate();
	}

	public override void OnUpdateView(QuantumGame game)
	{
		base.OnUpdateView(game);

		Frame frame = game.Frames.Predicted;
		if (!entityView)
		{
			return;
		}

		if (!frame.TryGet<CharacterStateComp>(entityView.EntityRef, out var characterState))
		{
			return;
		}

		bool flyingState = characterState.CharacterMoveState == CharacterMoveState.RagdollFall ||
		                   characterState.CharacterMoveState == CharacterMoveState.RagdollLand;
		if (isFlying == flyingState)
		{
			return;
		}

		isFlying = flyingState;
		animComp?.SetBool(AnimConstants.I_Fly, isFlying);
	}

	void OnValidate()
	{
		if (!entityView)
		{
			entityView = GetComponentInParent<EntityView>();
		}

		if (!entityView)
		{
			entityView = GetComponent<EntityView>();
		}

		if (!animComp)
		{
			animComp = GetComponent<CharacterAnimationController>();
		}

		if (!animComp)
		{
			animComp = GetComponentInParent<CharacterAnimationController>();
		}
	}
}
