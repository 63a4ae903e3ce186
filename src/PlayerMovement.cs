using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed;
    float walkSpeed = 3;
    float runSpeed = 5;

    // used for camera bounds
    private Vector2 screenBounds;
    private float objectWidth;
    private float objectHeight;

    //used for animating sprite
    public SpriteRenderer sr;
    public Rigidbody2D rb;
    public Vector2 movement;
    public Animator anim;
    public ParticleSystem particles;

    //get the screen bounds for a 2D perspective with the main camera
    void Awake()
    {
        // gets the screen bounds for the main camera using screen coordinates 
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        // Extents are half sizes, used so clamping keeps the sprite fully inside.
        objectWidth = transform.GetComponent<SpriteRenderer>().bounds.extents.x; //extents = size of width / 2
        objectHeight = transform.GetComponent<SpriteRenderer>().bounds.extents.y; //extents = size of height / 2
    }

    void Update()
    {
        //set movement speed and particles, 
        //particle effect can be set to moving promt in order to show the direction
        if (Input.GetKey(KeyCode.LeftShift))
        {
            // Running gives longer-lived particles and more per distance, so the trail grows.
            moveSpeed = runSpeed;
            particles.startLifetime = 0.15f;
            ParticleSystem.EmissionModule em = particles.emission;
            em.rateOverDistance = 5;
        }
        else
        {
            moveSpeed = walkSpeed;
            particles.startLifetime = 0.1f;
            ParticleSystem.EmissionModule em = particles.emission;
            em.rateOverDistance = 2;
        }

        //get the input for x and y values
        movement.x = Input.GetAxisRaw("Horizontal");
        // GetAxisRaw gives -1, 0 or 1 with no smoothing. The vector is not normalized, so
        // diagonals move about 1.41 times faster.
        movement.y = Input.GetAxisRaw("Vertical");

        //get the input for x and y values in order for the animator to pick the correct animation
        anim.SetFloat("Horizontal", movement.x);
        anim.SetFloat("Vertical", movement.y);
        
    }

    void FixedUpdate()
    {
        // Input is read in Update and applied here in fixed steps, so walking covers 3 units per
        // second and running 5.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
    }


    //LateUpdate is called after Update methods
    void LateUpdate()
    {
        //get the player's game position in order to adjust according to bounds
        Vector3 viewPos = transform.position;

        //keep gameobject within camera bounds
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x * -1 + objectWidth, screenBounds.x - objectWidth);
        //y-left = camera height is half that of the width
        //x will adjust for aspect ratio
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y * -1, screenBounds.y - objectHeight*2);
        // The y clamp allows the full bottom edge but keeps two half-heights from the top.
        transform.position = viewPos;
    }
}
