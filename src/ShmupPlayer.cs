/*
 * Drives a shooter ship. On each Update it either moves the ship inside a box using the analogue
 * axes and fires on a timer, or, once HitTimer is at least 1, runs DeathScript instead. A
 * collision with an object tagged "Enemy" starts the death by setting HitTimer to 1. DeathScript
 * counts HitTimer on until it resets the ship and clears HitTimer, which brings back input and
 * firing.
 */
using UnityEngine;

public class ShmupPlayer : MonoBehaviour
{
    public Transform trans;
    public float Speed;
    public GameObject Bullet;
    public float TicToc;
    /// <summary>
    /// Zero means the ship is alive. A value of 1 or more means the death sequence is running, so
    /// no input is read and nothing is fired.
    /// </summary>
    public float HitTimer;
    /// <summary>
    /// DestroyX and DestroyY are the scale values animated during death; the reset sets both back
    /// to 10.
    /// </summary>
    public float DestroyX = 10.0f;
    public float DestroyY = 10.0f;
    public AudioSource thisAudio;

    void Start()
    {
        
    }

    private void Fire()
    {
        Instantiate(Bullet, trans.position, new Quaternion(trans.rotation.x + 90, trans.rotation.y, trans.rotation.z, trans.rotation.w));
    }

    // Update is called once per frame
    void Update()
    {
        if(HitTimer >= 1.0f)
        {
            DeathScript();
        }
        else
        {
            if (Input.GetAxis("Vertical") > 0.5)
            {
                // Each bound is checked before the step is taken, so the ship can pass a limit by
                // one frame's movement.
                if (trans.localPosition.y < 100.0f)
                {
                    trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y + Time.deltaTime * Speed, trans.localPosition.z);
                }
            }

            if (Input.GetAxis("Vertical") < -0.5)
            {
                if (trans.localPosition.y > -15.0f)
                {
                    trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y - Time.deltaTime * Speed, trans.localPosition.z);
                }
            }

            if (Input.GetAxis("Horizontal") > 0.5)
            {
                if (trans.localPosition.x < 150.0f)
                {
                    trans.localPosition = new Vector3(trans.localPosition.x + Time.deltaTime * Speed, trans.localPosition.y, trans.localPosition.z);
                }
            }

            if (Input.GetAxis("Horizontal") < -0.5)
            {
                if (trans.localPosition.x > -150.0f)
                {
                    trans.localPosition = new Vector3(trans.localPosition.x - Time.deltaTime * Speed, trans.localPosition.y, trans.localPosition.z);
                }
            }

            // TicToc counts up to about 0.08 s, then wraps to zero and the ship fires.
            if (TicToc < 0.08)
            {
                TicToc += Time.deltaTime;
            }
            else
            {
                TicToc = 0.0f;
                Fire();
            }
        }
    }

    private void DeathScript()
    {
        HitTimer += Time.deltaTime;
        // Between 1 and 3 s the ship squashes. DestroyX falls by 45 per second and reaches zero
        // after about 10/45 ≈ 0.22 s, while DestroyY grows by 25 per second, from 10 to about 60.
        if (HitTimer >= 1.0f && HitTimer <= 3.0f)
        {
            if (DestroyX > 0.0f)
            {
                DestroyX -= Time.deltaTime * 45.0f;
            }
            else
            {
                // The last step can take DestroyX below zero; this clamps it on the following
                // frame.
                DestroyX = 0.0f;
            }
            DestroyY += Time.deltaTime * 25.0f;
            // DestroyY goes into the x scale, and DestroyX into the y and z scales.
            trans.localScale = new Vector3(DestroyY, DestroyX, DestroyX);
        }
        else if(HitTimer > 4.0f)
        {
            DestroyX = 10.0f;
            DestroyY = 10.0f;
            trans.localScale = new Vector3(DestroyY, DestroyX, DestroyX);
            trans.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            HitTimer = 0.0f;
        }
    }

    private void OnCollisionEnter2D(Collision2D hit)
    {
        if(hit.gameObject.tag == "Enemy")
        {
            // Only a live ship reacts, so contacts during the death sequence neither restart it
            // nor replay the sound.
            if (HitTimer == 0.0f)
            {
                HitTimer = 1.0f;
                thisAudio.Play();
            }            
        }
    }
}
