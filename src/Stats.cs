/*
 * Holds the four player stats, shows them rounded in UI texts each frame, and ends the game when
 * any of them drops to 0 or below or reaches 100 or above. Starting values are random within
 * startRange of 50. Lose writes the loss message with the days survived, fires the fade animator's
 * lost trigger and sets lost, which stops further checks; checks are also skipped during the
 * truck's day transition. Reset puts the static day counter and difficulty back.
 */
using UnityEngine.UI;
using UnityEngine;

public class Stats : MonoBehaviour
{
    public Text HP;
    public Text Nille;
    public Text Penge;
    public Text Brændevin;

    public Animator fadeAnim;
    public Text fadeText;
    public TruckMovement vogn;

    public float HPStats;
    public float nilleStats;
    public float pengeStats;
    public float brændevinStats;
    float startRange = 10;
    string dagEllerDage;

    public bool lost = false;

    // Start is called before the first frame update
    void Start()
    {
        //generate random starting stats
        HPStats = Random.Range(50 - startRange, 50 + startRange);
        nilleStats = Random.Range(50 - startRange, 50 + startRange);
        pengeStats = Random.Range(50 - startRange, 50 + startRange);
        brændevinStats = Random.Range(50 - startRange, 50 + startRange);

    }

    // Update is called once per frame
    void Update()
    {
        //keeping track of the players stats.
        HP.text = Mathf.Round(HPStats).ToString();
        Nille.text = Mathf.Round(nilleStats).ToString();
        Penge.text = Mathf.Round(pengeStats).ToString();
        Brændevin.text = Mathf.Round(brændevinStats).ToString();

        //check if not in transition
        if(!vogn.transition && !lost)
        {
            //lose message and reset button.
            Lose(HPStats, "Jeppe har ingen penge tilbage og flygter straks i frygt for ridefogeden og sin kone Nille" +
                " \n\n(Mad/Penge under 0)", "Jeppe hænges efter at være beskyldt for at stjæle fra Baronen" +
                " \n\n(Mad/Penge over 100)");

            // All four checks run in the same frame, so if several stats are out of range, the
            // message of the last failing one is the one shown.
            Lose(nilleStats, "Jeppe blev pryglet ihjel af sin kone Nille" +
                " \n\n(Ægteskab under 0)", "Jeppe førsøger at uddybe sin kærlighed til Nille, men han bliver efterfølgende " +
                "pryglet ihjel" + " \n\n(Ægteskab over 100)");

            Lose(pengeStats, "Jeppe brændes på bålet for at være et ukristent fæhoved" + " \n\n(Kristendom under 0)",
                "Jeppe brændes på bålet for at være et kristent fæhoved" + " \n\n(Kristendom over 100)");

            Lose(brændevinStats, "Jeppe finder en flakse brændevin og drikker sig selv i hegnet," +
                " han vågner i en meget behagelig seng" + " \n\n(Alkohol under 0)",
                "Jepper drikker sig i hegnet ved skomageren, og vågner op i en meget behagelig seng" +
                "\n\n(Alkohol over 100)");
        }


    }

    //checks if player value is 0 or 100
    public void Lose(float stat, string reason1, string reason2)
    {
        //formatting message with the correct word for dag og dage
        if (clock.day-1 == 1)
        {
            // Days survived is day minus 1, so on day 2 it reads 1 dag; every other count,
            // including 0 on day 1, uses dage.
            dagEllerDage = " dag";
        }
        else
        {
            dagEllerDage = " dage";
        }

        // Both bounds are inclusive: exactly 0 or exactly 100 already loses.
        if (stat <= 0)
        {
            fadeText.text = reason1 + "\n\nDu overlevede " + (clock.day - 1).ToString() + dagEllerDage;
            fadeText.fontSize = 40;
            fadeAnim.SetTrigger("lost");
            lost = true;

        }

        else if (stat >= 100)
        {
            fadeText.text = reason2 + "\n\nDu overlevede " + (clock.day - 1).ToString() + dagEllerDage;
            fadeText.fontSize = 40;
            fadeAnim.SetTrigger("lost");
            lost = true;
        }
    }

    //reset the global stats for difficulty and days, called after game losses
    public void Reset()
    {
        // These are static on clock, so their values carry across scene reloads until they are
        // reset here.
        clock.difficulty = 0.2f;
        clock.day = 1;
    }

}
