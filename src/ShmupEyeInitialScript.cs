using UnityEngine;

public class ShmupEyeInitialScript : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject Eye;
    public GameObject Mouth;
    public float Timer;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;
        // Once the countdown reaches zero the eye is hidden and the mouth shown, and this repeats
        // every frame after.
        if (Timer <= 0)
        {
            Eye.SetActive(false);
            Mouth.SetActive(true);
        }
    }
}
