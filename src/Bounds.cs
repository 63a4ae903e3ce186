using UnityEngine;

public class Bounds : MonoBehaviour
{
    //used for camera bounds
    Vector2 screenBounds;
    float objectWidth;
    float objectHeight;
    public Camera MainCamera;

    // Start is called before the first frame update
    void Start()
    {
        //gets the screen bounds for the main camera using screen coordinates 
        screenBounds = MainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, MainCamera.transform.position.z));
        // screenBounds is computed once, so a later camera move or screen resize is not reflected.
        objectWidth = transform.GetComponent<SpriteRenderer>().bounds.extents.x; //extents = size of width / 2
        objectHeight = transform.GetComponent<SpriteRenderer>().bounds.extents.y; //extents = size of height / 2
    }

    //LateUpdate is called after Update methods
    void LateUpdate()
    {
        //get the player's game position in order to adjust according to bounds
        Vector3 viewPos = transform.position;

        //keep gameobject within camera bounds
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x * -1 + objectWidth, screenBounds.x - objectWidth);
        // Half extents keep the whole sprite on screen, not just its centre.
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y * -1 + objectHeight, screenBounds.y - objectHeight);
        transform.position = viewPos;
    }

}
