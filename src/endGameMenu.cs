/*
 * Replay reloads the active scene by build index, which starts a fresh board; Menu loads build
 * index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class endGameMenu : MonoBehaviour
{

    public void ReplayButton()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void MenuButton()
    {
        SceneManager.LoadScene(0);
    }
}
