using UnityEngine;

public class TruckMovement : MonoBehaviour
{
    Animator anim;
    public Animator ridefogenAnim;
    public bool sælgeTid = false;
    public bool transition = false;
    float timer;

    public clock clock;
    public nextDay nextDay;
    public rideFogenController ride;
    public Stats stats;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        
    }

    // Update is called once per frame
    void Update()
    {
        //check if it is time to sælge, for moving vehicles out of frame
        if(sælgeTid && clock.clockMinutes >= 20 && clock.clockMinutes != 60)
        {
            // Clearing sælgeTid makes this fire once per visit. Minute 60 is excluded because
            // Sælg() is called while the clock still reads 60, which would send the vehicles
            // straight back out.
            sælgeTid = false;
            anim.SetTrigger("tweenOut");
            ridefogenAnim.SetTrigger("tweenOut");
        }
    }

    public void Sælg()
    {
        anim.SetTrigger("tweenIn");
        ridefogenAnim.SetTrigger("tweenIn");
        sælgeTid = true;
    }

    //check if day should end, Denne metode tjekker per knap trykket, let denne i de knapper i dialog tekster, der slutter dagen
    public void endDay()
    {
        // " PM" must match clock's string exactly, including its leading space. The day advances
        // only after noon, with the tax flag unset and the game not lost.
        if(clock.hourType == " PM" && !ride.skatBetalt && !stats.lost)
        {
            clock.difficulty += 0.1f; //increment the difficulty gets higher every day, makes the game run out
            clock.day++; //increments the day to be displayed
            Debug.Log("ny dag");
            nextDay.fadeAnimation(); //starts the fade animation
            transition = true; //used to ignore losing messages during fade
        }
    }
}
