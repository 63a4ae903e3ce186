/*
 * Cycles this sprite's color through a gradient every time seconds, looping; each copy starts at a
 * random point so copies don't pulse together.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class SpriteColorAnimation : MonoBehaviour
	{
		public Gradient gradient;
		public float time;

		private SpriteRenderer sr;
		private float timer;

		void Start()
		{
			timer = time * Random.value;
			sr = this.GetComponent<SpriteRenderer>();
		}

		void Update()
		{
			if (sr)
			{
				timer += Time.deltaTime;
				if (timer > time) timer = 0;
				sr.color = gradient.Evaluate(timer / time);
			}
		}

	}
}
