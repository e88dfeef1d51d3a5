/*
 * RefreshBackgrounds advances CurrentPhase by one and activates only the matching entry in Phases.
 * Once CurrentPhase passes the end of the array, every phase is deactivated.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShmupBackgroundPhases : MonoBehaviour
{
    public GameObject[] Phases;
    public int CurrentPhase;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	public void RefreshBackgrounds ()
    {
        CurrentPhase++;
        for (int i = 0; i < Phases.Length; i++)
        {
            if (i == CurrentPhase)
            {
                Phases[i].SetActive(true);
            }
            else
            {
                Phases[i].SetActive(false);
            }
        }
	}
}
