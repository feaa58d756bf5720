using UnityEngine;

public class ChangeMusicVolume : MonoBehaviour
{
    public GameObject music;
    public AudioSource MyMusic;

    // Start is called before the first frame update
    void Start()
    {
        // Volume starts at full on every load, whatever a slider showed before.
        MyMusic.volume = 1;
    }

    /// <summary>
    /// Slider callback; AudioSource volume is clamped by Unity to 0..1.
    /// </summary>
    public void speed(float speed)
    {
        MyMusic.volume = speed;
    }
}
