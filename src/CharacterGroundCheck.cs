/*
 * Each frame casts a ray down through the object's own physics scene and treats the character as
 * grounded when it hits something whose normal is within _angleCanStandOn degrees of straight up.
 * Landing sets ON_GROUND on LobbyCharacterState and fires OnPlayerHitGround. Leaving the ground
 * clears that flag. The isOnGround guards make each change fire once, not every frame.
 */
using FishNet.Object;
using UnityEngine;
using UnityEngine.Events;

public class CharacterGroundCheck : NetworkBehaviour
{
	[SerializeField]
	private float raycastLeght;
	[SerializeField]
	private LobbyCharacterState _lobbyCharacterState;

	private void Start()
	{
		if (!_lobbyCharacterState)
		{
			_lobbyCharacterState = GetComponent<LobbyCharacterState>();
		}
	}

	bool isOnGround;
	public bool IsOnGround => isOnGround;

	private void Update()
	{
		// Starting half the ray length above the pivot lets a ray of raycastLeght reach the same
		// distance below it. For example, a length of 1 checks from 0.5 above to 0.5 below the
		// pivot.
		Vector3 originRaycast = transform.position + raycastLeght / 2 * Vector3.up;
		if (gameObject.scene.GetPhysicsScene().Raycast(originRaycast, Vector3.down, arrCollisionInstanceID, raycastLeght, -5, QueryTriggerInteraction.Ignore) > 0)
		{
			{
				var check = Vector3.Angle(arrCollisionInstanceID[0].normal, Vector3.up);
				if (check < _angleCanStandOn)
				{
					OnPlayHitGround();
					return;
				}
			}
		}
		OnPlayLeaveGround();
	}

	private void OnPlayHitGround()
	{
		if (isOnGround)
		{
			return;
		}
		isOnGround = true;
		_lobbyCharacterState.SetState(CharacterStateFlag.ON_GROUND);
		ObserverGroundHit();
	}

    private void ObserverGroundHit()
    {
        OnPlayerHitGround?.Invoke();
    }

    private void OnPlayLeaveGround()
	{
		if (!isOnGround)
		{
			return;
		}
		isOnGround = false;
		_lobbyCharacterState.ClearState(CharacterStateFlag.ON_GROUND);
	}

	protected override void OnValidate()
	{
		base.OnValidate();
		if (!_lobbyCharacterState)
		{
			_lobbyCharacterState = GetComponent<LobbyCharacterState>();
		}
	}

	[SerializeField]
	private float _angleCanStandOn = 45;
	RaycastHit[] arrCollisionInstanceID = new RaycastHit[5];
	[SerializeField]
	UnityEvent OnPlayerHitGround;
}
