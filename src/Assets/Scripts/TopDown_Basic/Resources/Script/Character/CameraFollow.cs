/*
 * Makes this object trail a target at the offset measured in Start, easing toward that spot each
 * frame.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class CameraFollow : MonoBehaviour
	{
		public Transform target;
		public float lerpSpeed = 1;
		private Vector3 offset;
		private Vector3 targetPos;

		void Start()
		{
			if (target == null)
			{
				return;
			}

			offset = transform.position - target.position;
		}

		void Update()
		{
			if (target == null)
			{
				return;
			}

			targetPos = target.position + offset;
			// Lerp clamps its fraction, so a large lerpSpeed or a long frame snaps straight to the
			// target position.
			transform.position = Vector3.Lerp(transform.position, targetPos, lerpSpeed * Time.deltaTime);
		}

	}
}
