/*
 * Connects the Slider on this object to the first ChangeMusicVolume in the scene, so moving the
 * slider sets the music volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class slide : MonoBehaviour
{
    private Slider slider;

    public ChangeMusicVolume musicObj;

    // Start is called before the first frame update
    void Start()
    {
        slider = GetComponent<Slider>();
        // Any value assigned in the inspector is replaced by the result of this scene search.
        musicObj = FindObjectOfType<ChangeMusicVolume>();
        if (slider != null && musicObj != null)
        {
            // The listener reads the slider value on each change and passes it to speed, which
            // sets the volume.
            slider.onValueChanged.AddListener(delegate { musicObj.speed(slider.value); });
        }
        else
        {
            Debug.LogError("Either the slider is not attached to the GO or no OptionsSwitch in the scene");
        }
    }
}
