/*
 * Lets the player plant the carried seed on this plot: standing within plantDistance and pressing
 * space with a seed selected spawns one of four crop prefabs, chosen by seed.seedType. Planting
 * clears the seed selection, starts the Seed's reset and costs one brændevin. The plot frees
 * itself once the spawned crop is destroyed, because a null plant clears fruitPlanted.
 */
using UnityEngine;

public class Plant : MonoBehaviour
{
    Vector2 plantPos;
    Vector2 playerPos;
    float plantDistance = 0.4f;

    public GameObject potato;
    public GameObject ubergine;
    public GameObject pumpkin;
    public GameObject strawberry;
    GameObject plant;
    public bool fruitPlanted = false;
    float fruitNum;

    public Seed seed;
    public Transform playerTransform;
    public Stats stats;

    // Update is called once per frame
    void Update()
    {
        plantPos = new Vector2(transform.position.x, transform.position.y);
        playerPos = new Vector2(playerTransform.position.x, playerTransform.position.y);

        //check if within distance to plant
        if (Mathf.Sqrt(Mathf.Pow(plantPos.x - playerPos.x, 2) + Mathf.Pow(plantPos.y - playerPos.y, 2)) < plantDistance)
        {
            if(Input.GetKeyDown("space") && seed.seedSelected && !fruitPlanted)
            {
                PlantSeed();
                fruitPlanted = true;
                
            }
        }

        // Unity's overloaded null check is true after the crop is destroyed by harvest, and also
        // before anything is planted.
        if(plant == null)
        {
            fruitPlanted = false;
        }
    }

    public void PlantSeed()
    {
        seed.seedReset = true;
        seed.seedSelected = false;
        // A seedType outside 1 to 4 spawns nothing and costs nothing, but still clears the
        // selection.
        if(seed.seedType == 1)
        {
            plant = Instantiate(potato, plantPos, transform.rotation);
            stats.brændevinStats--;
        }

        else if(seed.seedType == 2)
        {
            plant = Instantiate(ubergine, plantPos, transform.rotation);
            stats.brændevinStats--;
        }

        else if(seed.seedType == 3)
        {
            plant = Instantiate(pumpkin, plantPos, transform.rotation);
            stats.brændevinStats--;
        }

        else if(seed.seedType == 4)
        {
            plant = Instantiate(strawberry, plantPos, transform.rotation);
            stats.brændevinStats--;
        }
    }
}
