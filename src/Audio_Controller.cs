/*
 * Holds button and background audio sources; the first instance to start becomes the static
 * Instance, and a button click restarts its clip from the beginning.
 */
using UnityEngine;

public class Audio_Controller : MonoBehaviour
{
    public AudioSource Button_Audio_Source;
    public AudioSource BG_Audio_Source;

    public AudioClip Button_Clip;
    public AudioClip BG_Clip;


    public static Audio_Controller Instance;

    void Start()
    {

        if (Instance == null)
        {
            Instance = this;
        }

    }

    public void PlayButtonClick()
    {
        Button_Audio_Source.Stop();
        Button_Audio_Source.Play();
    }
}
