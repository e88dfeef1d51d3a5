using UnityEngine;
using UnityEngine.SceneManagement;

public class FestivalManager : MonoBehaviour {
	/// <summary>
	/// When set, idle mode waits for a button press and does not return to the desk menu.
	/// </summary>
	public bool FestivalMode = false;
	public float Timer = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
