/*
 * While the player is inside this trigger, shows the prompt text, and each space press adds 5 to
 * nilleStats and takes 3 HP.
 */
using UnityEngine;
using UnityEngine.UI;

public class nille : MonoBehaviour
{
    public Stats stats;
    public Collider2D playerCollider;
    public Text nilleText;

    bool inCollider = false;


    void OnTriggerEnter2D(Collider2D playerCollider)
    {
        nilleText.gameObject.SetActive(true);
        inCollider = true;
    }

    void OnTriggerExit2D(Collider2D playerCollider)
    {
        nilleText.gameObject.SetActive(false);
        inCollider = false;
    }

    void Update()
    {
        if(Input.GetKeyDown("space") && inCollider)
        {
            stats.nilleStats += 5;
            stats.HPStats -= 3;
        }
    }


}
