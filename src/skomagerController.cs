/*
 * While the player is inside this trigger, shows the prompt text, and each space press adds 5 to
 * brændevinStats and takes 3 HP, so repeated presses can push either stat to a losing bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class skomagerController : MonoBehaviour
{
    public Stats stats;
    public Collider2D playerCollider;
    public Text skomagerText;

    bool inCollider = false;


    void OnTriggerEnter2D(Collider2D playerCollider)
    {
        skomagerText.gameObject.SetActive(true);
        inCollider = true;
    }

    void OnTriggerExit2D(Collider2D playerCollider)
    {
        skomagerText.gameObject.SetActive(false);
        inCollider = false;
    }

    void Update()
    {
        if(Input.GetKeyDown("space") && inCollider)
        {
            stats.brændevinStats += 5;
            stats.HPStats -= 3;
        }
    }



}
