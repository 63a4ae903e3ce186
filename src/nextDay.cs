/*
 * Shows the Dag title fade for the new day, reloads the current scene to start it, and on a loss
 * resets day and difficulty and loads the scene one build index earlier.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class nextDay : MonoBehaviour
{
    public Animator fadeAnim;
    public Text fadeText;
    
    public Stats stats;

    public void fadeAnimation()
    {
        fadeText.text = "Dag " + clock.day.ToString();
        fadeText.fontSize = 109;
        fadeAnim.SetTrigger("nyDag");
        
    }

    public void startDay()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    
    public void GameLost()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        stats.Reset();
        Cursor.visible = true;
    }
}
