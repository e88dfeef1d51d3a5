using UnityEngine;
 
/// <summary>
/// Displaces mesh vertex heights with scrolling Perlin noise to animate terrain.
/// </summary>
public class PerlinNoiseVertex : MonoBehaviour
{
    public float manx;
    public float many;
    public float power = 3.0f;
    public float scale = 1.0f;
    public float speed = 1.0f;
    private Vector2 v2SampleStart = new Vector2(0, 0);
     
    void Start(){
        MakeSomeNoise();
    }

    void Update()
    {
        // Equal offsets on both axes slide the noise diagonally at speed units per second.
        manx += Time.deltaTime * speed;
        many += Time.deltaTime * speed;
        v2SampleStart = new Vector2(manx, many);
        MakeSomeNoise();
    }
     
    private void MakeSomeNoise(){    
 
        MeshFilter mf = GetComponent<MeshFilter>();
 
        // mf.mesh gives this renderer its own mesh instance, so the shared asset isn't changed.
        Vector3[] vertices = mf.mesh.vertices;
        //Iterate over all vertices (at first only modify Y value)
        for (int v = 0; v < vertices.Length; v++){
            //Calculate noise value ignoring Z value
            float xcoord = v2SampleStart.x + vertices[v].x * scale;
            // World-plane X and Z are sampled; Y is overwritten, so earlier heights have no
            // effect.
            float ycoord = v2SampleStart.y + vertices[v].z * scale;
            //Calc vertex height (.5f is the value that the center of the values around, usually the water level)
            vertices[v].y = (Mathf.PerlinNoise(xcoord, ycoord) - 0.5f) * power;
        }
        //Somehow reset vertices so recalculating them works fine
        mf.mesh.vertices = vertices;
        // Bounds must follow the new heights or the mesh may be culled while still on screen.
        mf.mesh.RecalculateBounds(); //Call RecalculateBounds for having the object shown on right position on screen
        mf.mesh.RecalculateNormals();
    }
}
