/*
 * Menu button handler that quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void endGame()
    {
        Application.Quit();
    }
}
