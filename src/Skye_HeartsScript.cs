/*
 * Moves a collectable heart sideways with a looping sprite animation. Skye_GameMaster calls ReMove
 * to launch it from a random side. Touching an object tagged "Skye" parks the heart, clears Moving
 * and adds 5 to the lowest score digit. The game master relaunches all three hearts only when none
 * of them is Moving.
 */
using UnityEngine;

public class Skye_HeartsScript : MonoBehaviour
{
    public Transform trans;
    public float MovSpeed;
    public Sprite[] SpritesHearts;
    public float AnimTimer;
    public int CurrentFrame;
    public SpriteRenderer thisRender;
    public bool UpdateFrameTick;
    public AudioSource thisAudio;
    public bool Moving;
    public Skye_GameMaster GameMasterScript;

    // Start is called before the first frame update
    void Start()
    {

    }

    void UpdateSpriteFrame()
    {
        AnimTimer += Time.deltaTime;
        // At 60 frames per second, five frames of 1/60 s pass 0.08 s, so the sprite advances about
        // every fifth frame; leftover time is dropped by the reset.
        if (AnimTimer > 0.08f)
        {
            CurrentFrame++;
            if (CurrentFrame >= SpritesHearts.Length)
            {
                CurrentFrame = 0;
            }
            thisRender.sprite = SpritesHearts[CurrentFrame];
            AnimTimer = 0.0f;
        }
    }

    public void ReMove()
    {
        // The integer overload excludes 8, giving eight cases. Cases 0 to 3 start on the left
        // moving right, and cases 4 to 7 start on the right moving left, at offsets from 7.3 to
        // 7.9.
        int choice = Random.Range(0, 8);
        switch(choice)
        {
            case 0:
                MovSpeed = 5.1f;
                trans.position = new Vector2(-7.3f, trans.position.y);
                break;
            case 1:
                MovSpeed = 5.1f;
                trans.position = new Vector2(-7.5f, trans.position.y);
                break;
            case 2:
                MovSpeed = 5.1f;
                trans.position = new Vector2(-7.7f, trans.position.y);
                break;
            case 3:
                MovSpeed = 5.1f;
                trans.position = new Vector2(-7.9f, trans.position.y);
                break;
            case 4:
                MovSpeed = -5.1f;
                trans.position = new Vector2(7.3f, trans.position.y);
                break;
            case 5:
                MovSpeed = -5.1f;
                trans.position = new Vector2(7.5f, trans.position.y);
                break;
            case 6:
                MovSpeed = -5.1f;
                trans.position = new Vector2(7.7f, trans.position.y);
                break;
            case 7:
                MovSpeed = -5.1f;
                trans.position = new Vector2(7.9f, trans.position.y);
                break;
        }
        Moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateSpriteFrame();
        if (Moving)
        {
            trans.position = new Vector2(trans.position.x + (MovSpeed * Time.deltaTime), trans.position.y);
        }
        // Wrap-around keeps a moving heart on screen by bringing it in from the opposite side.
        if (trans.position.x > 7.9f)
        {
            trans.position = new Vector2(-7.9f, trans.position.y);
        }
        if (trans.position.x < -7.9f)
        {
            trans.position = new Vector2(7.9f, trans.position.y);
        }
    }

    void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Skye")
        {            
            // A parked heart at -10 is past the wrap limit, so the next Update moves it to 7.9,
            // where it rests until ReMove.
            trans.position = new Vector2(-10.0f, trans.position.y);
            thisAudio.Play();
            GameMasterScript.ScoreSegment[0] += 5;
            Moving = false;
        }
    }
}
