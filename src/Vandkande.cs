/*
 * A watering can the player toggles carrying by pressing space within pickUpRange while no seed is
 * carried; carrying hides the sprite by moving it to the seedHidden sorting layer. Crops read
 * kandeSelected to allow watering.
 */
using UnityEngine;

public class Vandkande : MonoBehaviour
{
    Vector2 kandePos;
    Vector2 playerPos;
    float pickUpRange = 0.4f;
    public bool kandeSelected = false;
    public Transform playerTransform;
    SpriteRenderer sprite;

    public Seed seed;
    public Crops crops;

    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        kandePos = new Vector2(transform.position.x, transform.position.y);
        playerPos = new Vector2(playerTransform.position.x, playerTransform.position.y);

        //check if within distance to plant
        if (Mathf.Sqrt(Mathf.Pow(kandePos.x - playerPos.x, 2) + Mathf.Pow(kandePos.y - playerPos.y, 2)) < pickUpRange)
        {
            // Requiring no seed keeps the player from holding both; Seed checks the can the same
            // way.
            if (Input.GetKeyDown("space") && !seed.seedSelected)
            {
                PickUpKande();
            }
        }
    }

    void PickUpKande()
    {
        if(!kandeSelected)
        {
            sprite.sortingLayerName = "seedHidden";
            kandeSelected = true;
            return;
        }

        // Reached only when the can was already held, because the branch above returns.
        if(kandeSelected)
        {
            sprite.sortingLayerName = "seeds";
            kandeSelected = false;
            return;
        }

    }
}
