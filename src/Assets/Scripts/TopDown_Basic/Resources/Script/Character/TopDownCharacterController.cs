/*
 * Reads WASD each frame, sets the Animator's Direction and IsMoving parameters, and drives the
 * Rigidbody2D velocity at a fixed speed.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class TopDownCharacterController : MonoBehaviour
	{
		public float speed;

		private Animator animator;
		
		void Start()
		{
			animator = GetComponent<Animator>();
		}

		void Update()
		{
			
			Vector2 dir = Vector2.zero;
			if (Input.GetKey(KeyCode.A))
			{
				dir.x = -1;
                animator.SetInteger("Direction", 3);
            }
			else if (Input.GetKey(KeyCode.D))
			{
				dir.x = 1;
                animator.SetInteger("Direction", 2);
            }

			// Vertical keys are checked after horizontal ones, so on a diagonal the Direction left
			// set is the up or down value.
			if (Input.GetKey(KeyCode.W))
			{
				dir.y = 1;
                animator.SetInteger("Direction", 1);
            }
			else if (Input.GetKey(KeyCode.S))
            {
				dir.y = -1;
                animator.SetInteger("Direction", 0);
            }

			// Normalizing keeps diagonal speed equal to straight speed.
			dir.Normalize();
			animator.SetBool("IsMoving", dir.magnitude > 0);
			GetComponent<Rigidbody2D>().velocity = speed * dir;
		}
	}

}
