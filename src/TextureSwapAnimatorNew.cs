/*
 * Cycles a material's main texture through frames, advancing one frame each time the accumulated
 * time reaches frameSpeed seconds.
 */
using UnityEngine;

public class TextureSwapAnimatorNew : MonoBehaviour
{
    public Texture2D[] frames;
    public float frameSpeed = 8;
    public float framesStart;
    public int frameNum;
    public Material ThisMaterial;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Time is added only on frames that do not swap, and the surplus is discarded. With
        // frameSpeed at 8, each texture therefore shows slightly longer than 8 s.
        if (framesStart >= frameSpeed)
        {
            if (frameNum < frames.Length - 1)
            {
                frameNum++;
            }
            else
            {
                // The index wraps after the last frame, so frames must not be empty.
                frameNum = 0;
            }
            ThisMaterial.mainTexture = frames[frameNum];
            framesStart = 0;
        }
        else
        {
            framesStart += Time.deltaTime;
        }
    }
}
