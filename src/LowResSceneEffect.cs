/*
 * Camera image effect that pixelates the scene and draws objects on specialLayer over it at full
 * resolution. It finds or creates a child object named hostName with a disabled helper camera and
 * copies the host camera's settings into it. The helper renders into a temporary texture, the
 * source image is blitted down by sceneDownsample with point filtering and back up to dest, and
 * the temporary texture is then composited on top with an unlit transparent material.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LowResSceneEffect : MonoBehaviour
{
    private const string hostName = "Scene Effect Camera Host";
    public LayerMask specialLayer;
    public int sceneDownsample = 8;

    private Camera hostCam;
    private Camera cam;
    private GameObject camGO;
    private Material transMat;

    private void ClearRT(RenderTexture rt, bool incDepth = false)
    {
        RenderTexture oldRT = RenderTexture.active;

        RenderTexture.active = rt;
        GL.Clear(incDepth, true, Color.clear);

        RenderTexture.active = oldRT;
    }

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (hostCam == null) hostCam = GetComponent<Camera>();
        // The helper child is looked up by name before one is created, so an existing host object
        // is reused instead of duplicated.
        if (camGO == null)
        {
            foreach (Transform t in transform)
            {
                if (t.name == hostName)
                {
                    camGO = t.gameObject;
                    break;
                }
            }

            if (camGO == null)
            {
                camGO = new GameObject(hostName);
                camGO.transform.SetParent(hostCam.transform, false);
            }
        }

        if (cam == null)
        {
            cam = camGO.GetComponent<Camera>();

            if (cam == null)
            {
                cam = camGO.AddComponent<Camera>();
                // Kept disabled so it draws only on the explicit Render calls below.
                cam.enabled = false;
            }
        }

        cam.CopyFrom(hostCam);

        RenderTexture tempRT = RenderTexture.GetTemporary(hostCam.pixelWidth, hostCam.pixelHeight, 16);

        cam.clearFlags = CameraClearFlags.Depth;
        cam.backgroundColor = Color.clear;
        cam.targetTexture = tempRT;
        cam.Render();

        // Only colour is cleared, because incDepth is false. The depth from the full-scene render
        // is kept, so the special-layer pass is depth-tested against scene geometry and hidden
        // where that geometry is in front.
        ClearRT(tempRT);

        cam.cullingMask = specialLayer.value;
        cam.clearFlags = CameraClearFlags.Nothing;
        cam.Render();

        if (transMat == null)
            transMat = new Material(Shader.Find("Unlit/Transparent"));

        #region Blit to downscaled version

        // Mathf.Max keeps the divisor at least 1. For example, a 1920x1080 camera with downsample
        // 8 gives a 240x135 texture.
        int rtW = cam.pixelWidth / Mathf.Max(1, sceneDownsample);
        int rtH = cam.pixelHeight / Mathf.Max(1, sceneDownsample);
        RenderTexture lowRes = RenderTexture.GetTemporary(rtW, rtH);
        lowRes.filterMode = FilterMode.Point;

        Graphics.Blit(src, lowRes);
        Graphics.Blit(lowRes, dest);

        RenderTexture.ReleaseTemporary(lowRes);

        #endregion

        Graphics.Blit(tempRT, dest, transMat);

        RenderTexture.ReleaseTemporary(tempRT); 
    }
}
