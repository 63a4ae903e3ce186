/*
 * Runs one planted crop: it spawns a water-drop marker, and once the player waters it with the can
 * selected, it picks random grow and rot times measured from Time.fixedTime. The Animator gets a
 * grow trigger after the grow time and a rot trigger after the rot time. Pressing space within 0.4
 * units with neither can nor seed selected harvests it, destroying the crop and changing Stats.
 */
using System;
using UnityEngine;

public class Crops : MonoBehaviour
{
    Animator anim;

    bool watered = false;
    bool growTimeSet = false;
    float startTime;
    float grow;
    float rot;

    bool waterDropSpawned = false;
    GameObject waterDrop;
    public GameObject waterDropPrefab;

    public Vector2 cropsPos;
    public Vandkande vandkande;
    public Transform player;
    public Seed seed;

    public Stats stats;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        cropsPos = new Vector2(transform.position.x, transform.position.y);
    }


    // Update is called once per frame
    void Update()
    {
        
        if (!waterDropSpawned)
        {
            // Spawned once, offset slightly left and up; waterSeed destroys it.
            waterDrop = Instantiate(waterDropPrefab, transform.position - new Vector3(0.2f, -0.2f, 0), transform.rotation);
            waterDropSpawned = true;
        }

        if (watered && !growTimeSet)
        {
            startTime = Time.fixedTime; //used for timing growth
            grow = UnityEngine.Random.Range(6, 9); //random time in seconds between 6 and 9
            // Random.Range with ints excludes the max, so grow is 6 to 8 and rot 13 to 15 seconds;
            // rot is always later than grow.
            rot = UnityEngine.Random.Range(13, 16);
            growTimeSet = true;
        }

        if (growTimeSet && Time.fixedTime - startTime > rot)
        {
            anim.SetTrigger("rot");
        }
        else if (growTimeSet && Time.fixedTime - startTime > grow)
        {
            anim.SetTrigger("grow");
        }

        if (Mathf.Sqrt(Mathf.Pow(player.position.x - cropsPos.x,2) + Mathf.Pow(player.position.y - cropsPos.y, 2)) < 0.4f)
        {
            if (Input.GetKeyDown("space") && vandkande.kandeSelected && !watered)
            {
                waterSeed();
                stats.brændevinStats--;
            }

            if(Input.GetKeyDown("space") && Time.fixedTime - startTime > grow && growTimeSet && !vandkande.kandeSelected && !seed.seedSelected)
            {
                Destroy(gameObject);
                // A rotten harvest only costs brændevin; a ripe one also adds 8 HP.
                if(Time.fixedTime - startTime > rot)
                {
                    stats.brændevinStats--;
                    return;
                }
                stats.HPStats += 8;
                stats.brændevinStats--;
            }
        }
    }

    public void waterSeed()
    {
        Destroy(waterDrop);
        watered = true;
    }
}
