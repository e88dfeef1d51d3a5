using UnityEngine;

public class Spinner : MonoBehaviour
{
    public Vector3 AddRotation;
    public Transform thisObject;
    // Start is called before the first frame update
    void Start()
    {
        thisObject = this.gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // AddRotation is in degrees per second per axis, so the spin rate does not depend on frame
        // rate.
        thisObject.eulerAngles += AddRotation * Time.deltaTime;
    }
}
