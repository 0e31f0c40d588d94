// Stand-in for Unity's standard-assets CharacterMotor script (outside code): only what
// FPSInputController uses. It walks its object along inputMoveDirection and, when inputJump is set
// while grounded, jumps up and comes back down to where it stood. No slopes, no collisions.
using System;
using UnityEngine;

[Serializable]
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection;
	public bool inputJump;
	public float walkSpeed = 6;
	public float jumpSpeed = 8;
	public float gravity = 20;
	bool jumping;
	float groundY;
	float verticalSpeed;

	public virtual void Update()
	{
		Vector3 position = transform.position + inputMoveDirection * walkSpeed * Time.deltaTime;
		if (!jumping && inputJump)
		{
			jumping = true;
			groundY = position.y;
			verticalSpeed = jumpSpeed;
		}
		if (jumping)
		{
			verticalSpeed -= gravity * Time.deltaTime;
			position.y += verticalSpeed * Time.deltaTime;
			if (position.y <= groundY)
			{
				position.y = groundY;
				jumping = false;
			}
		}
		transform.position = position;
	}
}
