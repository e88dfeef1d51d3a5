/*
 * Moves a bullet along its own down axis at Speed units per second and destroys its object once it
 * has existed for 4 seconds.
 */
using UnityEngine;

public class SingleBulletScript : MonoBehaviour
{
    public Transform trans;
    public float Speed;
    public float Timer;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        trans.Translate(Vector2.down * Time.deltaTime * Speed);
        Timer += Time.deltaTime;
        if(Timer >= 4.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
