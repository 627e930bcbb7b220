/*
 * Public handlers that load the lvl1, NewMod! or Main scene, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainM : MonoBehaviour
{
    public void PlayTheGamelvl1()
    {
        SceneManager.LoadScene("lvl1");
    }

    public void PlayTheGamelvl2()
    {
        SceneManager.LoadScene("NewMod!");
    }
    public void PlayTheMenu()
    {
        SceneManager.LoadScene("Main");
    }

    public void QuiteGame()
    {
        // Application.Quit does nothing in the editor, so there this log is the only sign of the
        // call.
        Debug.Log("Quite");
        Application.Quit();
    }
}
