using UnityEngine;

public class MusicGolbal : MonoBehaviour
{
    void Start()
    {
       
    }

    // make MusicGolbal accessible to other scripts
    static private MusicGolbal instance;
    static public MusicGolbal Instance
    {
        get { return instance; }
    }

    //if there exists an object but is not the current one, delete object
    //otherwise keep this object alive across scene loads so the music plays over scene changes

    void Awake()
    {
        // A second copy, for example from reloading the menu scene, is destroyed so only one music
        // player survives across scene loads.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
}
