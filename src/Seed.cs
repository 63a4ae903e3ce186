/*
 * A seed pickup with a random type that the Animator shows. Pressing space within pickUpRange,
 * while the can isn't held and no reset is pending, toggles carrying it, hiding the sprite by
 * sorting layer. Plant sets seedReset after planting, which starts a one-second coroutine that
 * rerolls the type and shows the sprite again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Seed : MonoBehaviour
{
    Vector2 seedPos;
    Vector2 playerPos;
    float pickUpRange = 0.4f;

    public bool seedReset = false;
    public bool seedSelected = false;
    public bool coroutineRunning = false;
    public float seedType;
    public Transform playerTransform;
    SpriteRenderer sprite;
    Animator anim;

    public Vandkande kande;

    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        // Rounding picks the type from bands around each whole number; the band for 4 spans only
        // 3.5 to 4.4, so 4 comes up a little less often.
        seedType = Mathf.Round(UnityEngine.Random.Range(0.5f, 4.4f));
        
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("seedType", seedType);
        seedPos = new Vector2(transform.position.x, transform.position.y);
        playerPos = new Vector2(playerTransform.position.x, playerTransform.position.y);

        //check if within distance to plant
        if (Mathf.Sqrt(Mathf.Pow(seedPos.x - playerPos.x, 2) + Mathf.Pow(seedPos.y - playerPos.y, 2)) < pickUpRange)
        {
            if (Input.GetKeyDown("space") && !seedReset && !kande.kandeSelected)
            {
                PickUpSeed();
            }
        }

        //reset the timer to plant seeds again
        if (seedReset && !coroutineRunning)
        {
            StartCoroutine(Reset());
            // Set right away so the coroutine starts only once while seedReset stays true.
            coroutineRunning = true;
        }

    }

    IEnumerator Reset()
    {
        yield return new WaitForSeconds(1f);
        seedReset = false;
        coroutineRunning = false;
        seedType = Mathf.Round(UnityEngine.Random.Range(0.5f, 4.4f));
        sprite.sortingLayerName = "seeds";
    }

    void PickUpSeed()
    {
        if(!seedSelected)
        {
            sprite.sortingLayerName = "seedHidden";
            seedSelected = true;
            return;
        }

        if(seedSelected)
        {
            sprite.sortingLayerName = "seeds";
            seedSelected = false;
            return;
        }

    }
}
