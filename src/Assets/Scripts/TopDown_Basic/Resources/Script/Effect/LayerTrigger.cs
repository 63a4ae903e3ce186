/*
 * When a collider leaves this trigger, moves its object to the named physics layer and sets the
 * sorting layer on its own SpriteRenderer and on every child's.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class LayerTrigger : MonoBehaviour
	{
        public string layer;
        public string sortingLayer;


        void OnTriggerExit2D(Collider2D other)
        {
            other.gameObject.layer = LayerMask.NameToLayer(layer);

            other.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = sortingLayer;

            SpriteRenderer[] children = other.gameObject.GetComponentsInChildren<SpriteRenderer>();
            foreach(SpriteRenderer s in children)
            {
               s.sortingLayerName = sortingLayer;
            }
            
        }
	}
}
