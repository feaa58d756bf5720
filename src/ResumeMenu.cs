/*
 * Toggles a pause menu with Escape and provides button handlers to resume, return to the main menu
 * scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResumeMenu : MonoBehaviour
{
    private bool GameIsPaused;
    private float TimeScaleBeforePause = 1f;
    public GameObject PMenu;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
            }else
            {
                Pause();
            }
        }
    }

    /// <summary>
    /// The time scale is restored before loading, because a value of 0 would persist into the
    /// loaded scene.
    /// </summary>
    public void MainMenu()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");
    }

    public void EndGame()
    {
        Application.Quit();
    }

    public void Resume()
    {
        PMenu.SetActive(false);
        GameIsPaused = false;
        // Restores the scale saved at pause rather than 1, so resuming a game that was already
        // frozen keeps it frozen.
        Time.timeScale = TimeScaleBeforePause;
    }

    public void Pause()
    {
        PMenu.SetActive(true);
        GameIsPaused = true;
        // Saves the current scale before zeroing it, so Resume can put back whatever value was
        // active.
        TimeScaleBeforePause = Time.timeScale;
        Time.timeScale = 0f;
    }
}
