/*
 * Plays a sound on DebugButton unless it is already playing, and shows SoundGFX exactly while the
 * source plays. On Button1 it hides ParentObj and activates Intro.
 */
using UnityEngine;

public class SoundTest : MonoBehaviour
{
    public GameObject SoundGFX;
    public AudioSource SoundSource;
    public GameObject Intro;
    public GameObject ParentObj;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("DebugButton"))
        {
            if (!SoundSource.isPlaying)
            {
                SoundSource.Play();
            }
        }
        SoundGFX.SetActive(SoundSource.isPlaying);    
        if(Input.GetButtonDown("Button1"))
        {
            ParentObj.SetActive(false);
            Intro.SetActive(true);
        }
    }
}
