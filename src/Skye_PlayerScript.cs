/*
 * Moves the player fairy inside a fixed rectangle using the analogue axes. It animates and plays
 * footstep sounds only on frames where it actually moves. HitByBlock, called by Skye_BlockScript,
 * starts a stun of about two seconds. During the stun the fairy cannot move, though horizontal
 * input still turns the sprite.
 */
using UnityEngine;

public class Skye_PlayerScript : MonoBehaviour
{
    public Transform trans;
    public float MovSpeed;
    public Sprite[] SpritesFairy;
    public float AnimTimer;
    public int CurrentFrame;
    public SpriteRenderer thisRender;
    public bool UpdateFrameTick;
    public AudioSource thisAudio;
    public AudioClip WalkA;
    public AudioClip WalkB;
    /// <summary>
    /// Zero means the fairy is free. Any positive value is the stun's elapsed time plus 0.001.
    /// </summary>
    public float HitByBlockTimer;
    

    // Start is called before the first frame update
    void Start()
    {

    }

    public void HitByBlock()
    {
        // A hit during a stun is ignored, so repeated contacts cannot extend it.
        if(HitByBlockTimer == 0.0f)
        {
            HitByBlockTimer = 0.001f;
        }
    }

    void UpdateSpriteFrame()
    {
        AnimTimer += Time.deltaTime;
        if(AnimTimer > 0.08f)
        {
            CurrentFrame++;
            if(CurrentFrame >= SpritesFairy.Length)
            {
                CurrentFrame = 0;
            }
            thisRender.sprite = SpritesFairy[CurrentFrame];
            AnimTimer = 0.0f;
            // Footsteps alternate, with WalkA on frame 0 and WalkB on frame 2. With four sprites,
            // one cycle plays two steps.
            if(CurrentFrame == 0)
            {
                thisAudio.clip = WalkA;
                thisAudio.Play();
            }
            else if(CurrentFrame == 2)
            {
                thisAudio.clip = WalkB;
                thisAudio.Play();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(HitByBlockTimer > 0.0f)
        {
            HitByBlockTimer += Time.deltaTime;
            // The stun ends once the timer passes 2 s, which is about 120 frames at 60 fps.
            if(HitByBlockTimer > 2.0f)
            {
                HitByBlockTimer = 0.0f;
            }
        }       
        // This is reset each frame so the animation advances only when some axis moved the fairy
        // this frame.
        UpdateFrameTick = false;
        if (Input.GetAxis("Horizontal") > 0.5f)
        {
            if (trans.position.x < 5.737998f)
            {
                if (HitByBlockTimer == 0.0f)
                {
                    trans.position = new Vector2(trans.position.x + (MovSpeed * Time.deltaTime), trans.position.y);
                    UpdateFrameTick = true;
                }
                // Facing changes even while stunned, but only while the fairy is inside the
                // horizontal limit.
                thisRender.flipX = false;
            }
        }
        if (Input.GetAxis("Horizontal") < -0.5f)
        {
            if (trans.position.x > -5.737998f)
            {
                if (HitByBlockTimer == 0.0f)
                {
                    trans.position = new Vector2(trans.position.x - (MovSpeed * Time.deltaTime), trans.position.y);
                    UpdateFrameTick = true;
                }                
                thisRender.flipX = true;
            }
        }
        if (Input.GetAxis("Vertical") > 0.5f)
        {
            // Vertical moves need both the limit and no stun in one check, whereas horizontal
            // moves check the stun separately.
            if (trans.position.y < 4.38f && HitByBlockTimer == 0.0f)
            {
                trans.position = new Vector2(trans.position.x, trans.position.y + (MovSpeed * Time.deltaTime));
                UpdateFrameTick = true;
            }
        }
        if (Input.GetAxis("Vertical") < -0.5f)
        {
            if (trans.position.y > -2.8f && HitByBlockTimer == 0.0f)
            {
                trans.position = new Vector2(trans.position.x, trans.position.y - (MovSpeed * Time.deltaTime));
                UpdateFrameTick = true;
            }
        }
        if(UpdateFrameTick)
        {
            UpdateSpriteFrame(); 
        }       
    }
}
