/*
 * While the player is inside this trigger, shows the prompt text, and each space press adds 2.5 to
 * pengeStats at no other cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class præstController : MonoBehaviour
{
    public Stats stats;
    public Collider2D playerCollider;
    public Text præstText;

    bool inCollider = false;


    void OnTriggerEnter2D(Collider2D playerCollider)
    {
        præstText.gameObject.SetActive(true);
        inCollider = true;
    }

    void OnTriggerExit2D(Collider2D playerCollider)
    {
        præstText.gameObject.SetActive(false);
        inCollider = false;
    }

    void Update()
    {
        if(Input.GetKeyDown("space") && inCollider)
        {
            stats.pengeStats += 2.5f;
        }
    }


}
