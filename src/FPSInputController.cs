/*
 * Turns keyboard input into movement for the attached CharacterMotor each frame, rotating it into
 * the object's facing, and keeps a shared static flag that W sets and LeftShift clears.
 */
using System;
using UnityEngine;

		[Serializable]
		[RequireComponent(typeof (CharacterMotor))]
		[AddComponentMenu("Character/FPS Input Controller")]
		public class FPSInputController : MonoBehaviour
		{
			private CharacterMotor motor;
			[NonSerialized]
			public static bool isPlayerMoveActive;

			public virtual void Awake()
			{
				motor = (CharacterMotor)GetComponent(typeof (CharacterMotor));
			}

			public virtual void Update()
			{
				if (Input.GetKey(KeyCode.W))
					isPlayerMoveActive = true;
				else
				{
					if (Input.GetKey(KeyCode.LeftShift))
						isPlayerMoveActive = false;
				}
				Vector3 vector = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
				if (vector != Vector3.zero)
				{
					float magnitude = vector.magnitude;
					vector /= magnitude;
					// Magnitude is capped at 1 and then squared, so diagonal (1,0,1) stays at
					// length 1 while a half tilt of 0.5 gives 0.25.
					magnitude = Mathf.Min(1f, magnitude);
					magnitude *= magnitude;
					vector *= magnitude;
				}
				motor.inputMoveDirection = transform.rotation * vector;
				motor.inputJump = Input.GetButton("Jump");
			}
		}
