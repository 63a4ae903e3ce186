using UnityEngine;
using UnityEngine.UI;

public class clock : MonoBehaviour
{
    public float clockHour;
    public float clockMinutes;
    float timeStart;
    public string hourType;
    public static float difficulty = 0.2f;
    bool detractPoints = false;
    Text clockTxt;

    public Stats stats;
    public static float day = 1;
    public TruckMovement vogn;
    // Start is called before the first frame update
    void Start()
    {
        clockTxt = GetComponent<Text>();
        timeStart = Time.fixedTime;
        clockHour = 10; //morning starts at 10 o'clock
        hourType = " AM"; //starts of my showing that it is in the morning 
        

    }

    // Update is called once per frame
    void Update()
    {
        // Minutes count from timeStart, which restarts each hour. 20 real seconds reads as 30
        // minutes, so an hour takes 40 seconds.
        clockMinutes = Mathf.Round((Time.fixedTime - timeStart)*1.5f); //we run 1.5 seconds of real time as 1 minut of in-game time

        //easy to understand 
        if (clockMinutes%2 == 0 && detractPoints)
        {
            // Int Random.Range(1,2) always returns 1, and Range(1,3) returns 1 or 2, so money
            // drops by 2 or 4 times difficulty.
            stats.nilleStats -= difficulty * Random.Range(1,2);
            stats.brændevinStats -= difficulty; 
            stats.pengeStats -= difficulty * Random.Range(1,3)*2;
            detractPoints = false;
        }

        //alcohol_decrement = 2 lower than alcohol runs out at 40 seconds of in game time
        //2*HP / (60 /1.5 (minutes=40 seconds of real time inverted to minutes/seconds) )

        //has to be else if as % over 0 and 1 overlaps every 2 seconds repeatedly
        else if (clockMinutes%2 == 1)
        {
            // Odd minutes arm detractPoints and the next even minute spends it, so the drain runs
            // once per 2 minutes, not every frame.
            detractPoints = true;
        }


        //basic clock that increments the hour every minute and converts to AM/PM
        if (clockMinutes%60 == 0 && clockMinutes != 0 && clockHour != 12)
        {
            // Restarting timeStart makes the next frame read minute 0.
            timeStart = Time.fixedTime;
            clockHour++;
            // Each new hour brings the vehicles in for a sale.
            vogn.Sælg();
            if(clockHour >= 12)
            {
                // Hours run 10 AM, 11 AM, then 0 PM, 1 PM, and PM is never cleared.
                clockHour = clockHour - 12;
                hourType = " PM";
            }

        }

        //adding a leading 0 in the clock
        if(clockMinutes < 10)
        {
            // Minutes below 10 get a leading zero, e.g. "10:05 AM".
            clockTxt.text = clockHour.ToString() + ":0" + clockMinutes.ToString() + hourType;
        }

        else
        {
            clockTxt.text = clockHour.ToString() + ":" + clockMinutes.ToString() + hourType;
        }
         
    }
}
