/*
 * Escape-key pause menu with handlers to resume, quit, go to scene 0, or restart levels 1 to 3 by
 * build index. Pausing saves the current time scale and sets it to zero. Loading a scene resets it
 * to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class resumescript : MonoBehaviour
{
    private bool GameIsPaused;
    private float TimeScaleBeforePause = 1f;
    public GameObject EscapeMenu;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused == true)
            {
                Resume();
            }
            else
            {
                Pause();
            }

        }
    }

    public void MainMenu()
    {
        Time.timeScale = 1f;
        // The time scale is reset first because it persists across scene loads.
        SceneManager.LoadScene(0);
    }

    public void EndGame()
    {
        Application.Quit();
    }

    public void Resume()
    {
        EscapeMenu.SetActive(false);
        GameIsPaused = false;
        // Puts back the saved scale, so a scene frozen by a win or loss stays frozen after the
        // menu closes.
        Time.timeScale = TimeScaleBeforePause;
    }

    public void Pause()
    {
        EscapeMenu.SetActive(true);
        GameIsPaused = true;
        TimeScaleBeforePause = Time.timeScale;
        Time.timeScale = 0f;
    }

    private void Start()
    {
        // Hides the menu on start so the scene opens unpaused with GameIsPaused false.
        EscapeMenu.SetActive(false);
    }
    public void restart1()
    {
        // The load happens at the end of the frame, so resetting the time scale just after still
        // takes effect before the new scene runs.
        SceneManager.LoadScene(1);
        Time.timeScale = 1f;
    }
    public void restart2()
    {
        SceneManager.LoadScene(2);
        Time.timeScale = 1f;
    }
    public void restart3()
    {
        SceneManager.LoadScene(3);
        Time.timeScale = 1f;
    }
}
