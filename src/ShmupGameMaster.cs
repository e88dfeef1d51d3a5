using UnityEngine;

/// <summary>
/// Holds a transform and a speed that are set in the inspector.
/// </summary>
public class ShmupGameMaster : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform trans;
    public float Speed;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
