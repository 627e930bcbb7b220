/*
 * Reloads the NewMod! scene when RestartTheGame is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewModDeathM : MonoBehaviour
{
    void RestartTheGame()
    {
        SceneManager.LoadScene("NewMod!");
    }
}
