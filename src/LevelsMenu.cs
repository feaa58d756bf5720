/*
 * Menu button handlers that load a level scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelsMenu : MonoBehaviour
{
    public void Level1()
    {
        // The time scale is global and carries across scene loads, so it is reset to 1 in case the
        // previous scene left the game frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level1");
    }

    public void Level3()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level3");
    }

    public void Level2()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level2");
    }
}
