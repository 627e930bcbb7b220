/*
 * Shows this object through MenuUp and reloads the lvl1 scene through RestartTheGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathMenu : MonoBehaviour
{
    void MenuUp()
    {
        gameObject.SetActive(true);
    }


    void RestartTheGame()
    {
        SceneManager.LoadScene("lvl1");
    }
}
