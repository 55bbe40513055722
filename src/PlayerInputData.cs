using UnityEngine;
using Quantum;
using FishNet.Object;

public partial struct PlayerInputData
{
	public InputButtonType ButtonType;
	//8 bits
	//representent Input Move (XZ) 0 -> 180f/2
	public byte EncodedDirection;
	//ground state
	public bool IsOnGround;
	public PlayerInputData(InputButtonType buttonType, Vector2 dirrection, bool isOnGround) : this()
	{
		IsOnGround = isOnGround;
		ButtonType = buttonType;
		EncodedDirection = EndcodeDirrection(dirrection);

	}
	//Convert Direction
	public static byte EndcodeDirrection(Vector2 dir)
	{
		if (dir == default)
		{
			return 0;
		}
		else
			return (byte)(((Vector2.SignedAngle(Vector2.right, dir) + 360) % 360) / 2
				+ 1);

	}
	public static Vector2 DecodeDirrection(byte value)
	{
		if (value == 0)
		{
			return Vector2.zero;
		}
		int degree = (value - 1) * 2;
		float rad = Mathf.Deg2Rad * degree;
		// The decoded direction is always unit length or zero, so input magnitude is not sent.
		return (new Vector2((float)Mathf.Cos(rad), Mathf.Sin(rad)));
	}
}
public static class PlayerInputExtentions
{
	/// <summary>
	/// The struct is passed by reference, so the caller's input gets the new direction.
	/// </summary>
	public static void SetDirection(this ref PlayerInputData dir, Vector2 direction)
	{
		dir.EncodedDirection = PlayerInputData.EndcodeDirrection(direction);
	}
	public static Vector2 GetDirrection(this PlayerInputData dir)
	{
		return PlayerInputData.DecodeDirrection(dir.EncodedDirection);
	}

}
