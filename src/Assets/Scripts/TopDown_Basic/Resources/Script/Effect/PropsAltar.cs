/*
 * Fades a list of rune sprites toward opaque white while something is inside the trigger and
 * toward transparent after it leaves, easing each frame by lerpSpeed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class PropsAltar : MonoBehaviour
	{
		public List<SpriteRenderer> runes;
		public float lerpSpeed;

		private Color curColor;
		private Color targetColor;

		void OnTriggerEnter2D(Collider2D other)
		{
			targetColor = new Color(1, 1, 1, 1);
		}

		void OnTriggerExit2D(Collider2D other)
		{
			targetColor = new Color(1, 1, 1, 0);
		}

		void Update()
		{
			curColor = Color.Lerp(curColor, targetColor, lerpSpeed * Time.deltaTime);
			foreach (SpriteRenderer r in runes)
			{
				r.color = curColor;
			}
		}

	}

}
