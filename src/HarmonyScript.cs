/*
 * Moves FadeFromWhite upward by 5 units per second of physics time. Once VoiceOver stops playing,
 * it activates Part2 and deactivates the Harmony object, ending this sequence when the narration
 * ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HarmonyScript : MonoBehaviour
{
    public AudioSource VoiceOver;
    public GameObject Harmony;
    public GameObject Part2;
    public Transform FadeFromWhite;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	void FixedUpdate ()
    {
        FadeFromWhite.position = new Vector3(FadeFromWhite.position.x, FadeFromWhite.position.y + (Time.deltaTime * 5), FadeFromWhite.position.z);
        if (VoiceOver.isPlaying == false)
        {
            Part2.SetActive(true);
            Harmony.SetActive(false);
            
        }
    }
}
