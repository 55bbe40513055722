/*
 * Mirrors a character's simulated state onto its Animator on each view update, reading the linked
 * entity's components from the predicted frame. Parameters are written through SetBool and
 * SetValue, which other components also call. Cached values skip writes when nothing has changed.
 * StartCrawling tilts the model to the hill angle, and the update loop levels it again once the
 * animator leaves the crawl state.
 */
using System;
using Cysharp.Threading.Tasks;
using EasyButtons;
using Photon.Deterministic;
using Quantum;
using UnityEngine;
using UnityEngine.Events;

#pragma warning disable CS0618

public class CharacterAnimationController : QuantumCallbacks
{
	[SerializeField] protected EntityView entityView;
	[SerializeField] protected Animator animator;

	private FP cacheMoveSpeed;

	/// <summary>
	/// Squared reference speed. The value -1 means it is computed once, from the first frame that
	/// has a collider material.
	/// </summary>
	[SerializeField] private FP qmaxSpeed = -1;

	private FP verlocityY;

	private FPVector3 hillNormal;

	bool isCrawling;

	private void Start()
	{
		// OnValidate runs only in the editor, so this call also resolves the references in builds.
		OnValidate();
	}

	public override void OnUpdateView(QuantumGame game)
	{
		base.OnUpdateView(game);

		if (!animator || !entityView)
		{
			return;
		}

		Frame frame = game.Frames.Predicted;

		if (!frame.TryGet<PhysicsBody3D>(entityView.EntityRef, out var body) ||
		    !frame.TryGet<CharacterMovementComp>(entityView.EntityRef, out var character))
		{
			return;
		}

		if (qmaxSpeed == -1 &&
		    frame.TryGet<PhysicsCollider3D>(entityView.EntityRef, out var collider) &&
		    frame.TryFindAsset(collider.Material.Id, out PhysicsMaterial material))
		{

			// Example: acceleration 10, drags summing to 0.5, delta time 1/60 and dynamic friction
			// 0.5 give 10 × (2 − 0.0167) × 0.5 ≈ 9.92, which squares to about 98.3. A horizontal
			// speed near 9.92 then gives a move speed of 1.
			qmaxSpeed = character.Accelaration * ((1 / (character.Drag + body.Drag)) - frame.DeltaTime) *
			            (1 - (material.FrictionDynamic));
			qmaxSpeed *= qmaxSpeed;
		}

		FP targetMoveSpeed = body.Velocity.XZ.SqrMagnitude / qmaxSpeed;
		if (cacheMoveSpeed != targetMoveSpeed)
		{
			cacheMoveSpeed = targetMoveSpeed;
			SetValue(AnimConstants.I_MOVE_SPEED, cacheMoveSpeed.AsFloat);
		}

		// The raw velocity is used, not a normalised one, so straight-ahead speeds below 0.5 also
		// zero the parameter.
		if (Vector3.Dot(body.Velocity.XZ.ToUnityVector3(), transform.forward) < 0.5f)
		{
			SetValue(AnimConstants.I_MOVE_SPEED, 0);
		}

		if (frame.TryGet<CharacterStateComp>(entityView.EntityRef, out var characterState))
		{
			SetBool(AnimConstants.I_JUMP, characterState.CharacterMoveState == CharacterMoveState.Jumping);
			SetBool(AnimConstants.I_SLIDE, characterState.CharacterMoveState == CharacterMoveState.Sliding);
		}

		// Negated so that falling gives a positive value.
		if (verlocityY != -body.Velocity.Y)
		{
			verlocityY = -body.Velocity.Y;
			SetValue(AnimConstants.I_GRAVITY, -body.Velocity.Y.AsFloat);
		}

		if (frame.TryGet<TrackHillAngleComp>(entityView.EntityRef, out var hillAngle))
		{

			float unityHillAngle = hillAngle.hillAngle.AsFloat;
			if (unityHillAngle <= 55)
			{
				SetValue(AnimConstants.I_HILL_ANGLE, unityHillAngle);
				float facingHillAngle =
					Vector3.Angle(entityView.transform.forward, hillAngle.hillFaceDirection.ToUnityVector3());
				// The up-hill flag is set when the angle between forward and the hill face
				// direction is 90 degrees or more.
				SetBool(AnimConstants.I_IS_FACE_UP_HILL, facingHillAngle >= 90);
			}

			if (animator.GetCurrentAnimatorStateInfo(0).fullPathHash != AnimConstants.I_STATE_CRAWLING && isCrawling)
			{
				transform.localRotation = Quaternion.Euler(0, 0, 0);

				isCrawling = false;
			}
		}

		SetValue(AnimConstants.I_MOVE_DIR_MAG, character.movementDirection.Magnitude.AsFloat);

		if (frame.TryGet<OnFootTrackingComp>(entityView.EntityRef, out var footTracking))
		{
			SetBool(AnimConstants.I_ON_FOOT, (bool)footTracking.IsOnFoot);
		}
	}

	public void SetBool(int nameHash, bool value)
	{
		animator?.SetBool(nameHash, value);
	}

	public void SetValue(int nameHash, float value)
	{
		animator?.SetFloat(nameHash, value);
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

		if (!animator)
		{
			animator = GetComponentInChildren<Animator>();
		}
	}

	public async void StartCrawling()
	{
		transform.localRotation =
			Quaternion.Euler(new Vector3(-Mathf.Abs(animator.GetFloat(AnimConstants.I_HILL_ANGLE)), 0, 0));
		if (isCrawling)
		{
			return;
		}

		// Gives the animator time to enter the crawl state before the update loop starts checking
		// for it to leave.
		await UniTask.Delay(100);

		isCrawling = true;
	}
}
