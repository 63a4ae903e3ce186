using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class rideFogenController : MonoBehaviour
{
    public Stats stats;
    public Collider2D playerCollider;
    public Text rigefodText;
    public TruckMovement vogn;

    float skat;
    bool inCollider = false, textDisplayed = false;
    public bool skatBetalt = false;
    
    void OnTriggerEnter2D(Collider2D playerCollider)
    {
        inCollider = true;
    }

    void OnTriggerExit2D(Collider2D playerCollider)
    {
        inCollider = false;
    }

    void Update()
    {
        //check if rigefod was interacted with, in correct timeframe and rigefod has not already been payed
        if(Input.GetKeyDown("space") && inCollider && vogn.sælgeTid && !skatBetalt && rigefodText.gameObject.activeSelf)
        {
            // The demand text must be showing, so payment cannot happen during the 2-second delay
            // before skat is set.
            stats.HPStats -= skat;
            skatBetalt = true;
            rigefodText.text = "Du slipper vist denne gang haha, din dumme bonde!";
        }

        //checks if rigefod is arriving and has not displayed text
        if(vogn.sælgeTid && !textDisplayed)
        {
            // textDisplayed ensures the coroutine starts once per visit.
            textDisplayed = true;
            StartCoroutine(displayText());
        }

        //check if rigefod is leaving, removes text-box, checks for lose condition, and resets skatbetalt
        else if(!vogn.sælgeTid && textDisplayed)
        {
            textDisplayed = false;
            // Unpaid tax loses when the vehicles leave, except during the end-of-day fade.
            if(!skatBetalt && !vogn.transition)
            {
                // 9000 is always 100 or more, so Lose shows the second message.
                stats.Lose(9000, "peter Plys Er Undervurderet",
                    "Jeppe bliver pryglet ihjel af ridefogeden for ikke at betale skat");
            }
            
            rigefodText.gameObject.SetActive(false);
            // Cleared for the next visit.
            skatBetalt = false;
        }
    }

    //used for giving time for truck to arrive, right now hardcoded as 2 seconds
    IEnumerator displayText()
    {
        yield return new WaitForSeconds(2);
        rigefodText.gameObject.SetActive(true);
        //difficulty increments the tax, making the game harder over time
        skat = Mathf.Round(Random.Range(50,70)*clock.difficulty*1.5f);
        rigefodText.text = "Betal " + skat.ToString() + " i skat, eller du kommer på træhesten";
    }


}
