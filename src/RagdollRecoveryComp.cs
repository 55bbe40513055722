/*
 * Fades a character's tail animators in and out of its ragdoll, using the move state read on each
 * view update from the predicted frame. They run at full strength while falling, ease toward zero
 * after landing, and are zero in every other state. CallDisableRagdoll switches them off entirely.
 * BoolEvent is a serializable UnityEvent with a bool argument, for use in the inspector.
 */
using Quantum;
using UnityEngine;
using FIMSpace.FTail;
using System;
using UnityEngine.Events;

[Serializable]
public class BoolEvent : UnityEvent<bool>
{
}

public class RagdollRecoveryComp : QuantumCallbacks
{
	[SerializeField] private EntityView entityView;
	[SerializeField] TailAnimator2[] allTaillAnimators;
	[SerializeField] float RecoverySpeed = 2;

	private void Start()
	{
		OnValidate();
	}


	public void CallDisableRagdoll()
	{
		// The array is filled from the children only when it is empty, so animators assigned in
		// the inspector are kept.
		if (allTaillAnimators == null || allTaillAnimators.Length == 0)
		{
			allTaillAnimators = GetComponentsInChildren<TailAnimator2>();
		}

		foreach (var animtor2 in allTaillAnimators)
		{
			animtor2.enabled = false;
		}
	}

	public override void OnUpdateView(QuantumGame game)
	{
		base.OnUpdateView(game);

		if (!entityView)
		{
			return;
		}

		if (!game.Frames.Predicted.TryGet<CharacterStateComp>(entityView.EntityRef, out var characterState))
		{
			return;
		}

		if (characterState.CharacterMoveState == CharacterMoveState.RagdollLand)
		{
			foreach (var tailAnimator in allTaillAnimators)
			{
				// Exponential easing. With RecoverySpeed 2 at 60 frames per second, each update
				// keeps about 97% of the amount (1 − 2/60), so it is near zero within about two
				// seconds.
				tailAnimator.TailAnimatorAmount =
					Mathf.Lerp(tailAnimator.TailAnimatorAmount, 0, RecoverySpeed * Time.deltaTime);
			}
		}
		else if (characterState.CharacterMoveState == CharacterMoveState.RagdollFall)
		{
			foreach (var tailAnimator in allTaillAnimators)
			{
				tailAnimator.TailAnimatorAmount = 1;
			}
		}
		else
		{

			foreach (var tailAnimator in allTaillAnimators)
			{
				tailAnimator.TailAnimatorAmount = 0;
			}
		}
	}

	void OnValidate()
	{
		if (!entityView)
		{
			entityView = GetComponent<EntityView>();
		}

		if (!entityView)
		{
			entityView = GetComponentInParent<EntityView>();
		}

		if (allTaillAnimators == null || allTaillAnimators.Length == 0)
		{
			allTaillAnimators = GetComponentsInChildren<TailAnimator2>();
		}

		if (allTaillAnimators != null)
		{
			foreach (var animtor2 in allTaillAnimators)
			{
				if (animtor2)
				{
					animtor2.TailAnimatorAmount = 0;
				}
			}
		}
	}
}
