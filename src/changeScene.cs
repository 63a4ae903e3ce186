using UnityEngine;
using UnityEngine.SceneManagement;

public class changeScene : MonoBehaviour
{
    public Animator animFade;

    //tween out
    public void fade()
    {
        animFade.SetTrigger("fadeOut");
        Cursor.visible = false;
    }

    //loads the next scene after the tween, used as the fade out animations event
    public void nextScene()
    {
        // Relies on the build order listing scenes in play order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

}
