/*
 * Bounces a block around a box from -7 to 7 in x and from -3.5 to 5.1 in y. When it touches an
 * object tagged "Skye", it stuns the player through Skye_PlayerScript.HitByBlock and plays a
 * sound.
 */
using UnityEngine;

public class Skye_BlockScript : MonoBehaviour
{
    public Transform trans;
    public float MovSpeed;
    public Vector2 Direction;
    public AudioSource thisAudio;
    public Skye_PlayerScript SkyeScript;

    // Start is called before the first frame update
    void Start()
    {       

    }

    // Update is called once per frame
    void Update()
    {
        trans.position = new Vector2(trans.position.x + (MovSpeed * Direction.x * Time.deltaTime), trans.position.y + (MovSpeed * Direction.y * Time.deltaTime));

        // Each edge forces the matching Direction component to ±1, so after a bounce that axis
        // moves at exactly MovSpeed.
        if (trans.position.y >= 5.1f)
        {
            Direction = new Vector2(Direction.x, -1.0f);
        }
        if (trans.position.y <= -3.5f)
        {
            Direction = new Vector2(Direction.x, 1.0f);
        }

        if (trans.position.x >= 7.0f)
        {
            Direction = new Vector2(-1.0f, Direction.y);
        }
        if (trans.position.x <= -7.0f)
        {
            Direction = new Vector2(1.0f, Direction.y);
        }
    }

    void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Skye")
        {
            SkyeScript.HitByBlock();
            // The sound plays on every contact, even though HitByBlock ignores calls while a stun
            // is already running.
            thisAudio.Play();
        }
    }
}
