using UnityEngine;

public class BulletScript : MonoBehaviour {
	public Transform trans;

	public float Speed = 0f;

	public float Timer = 0f;
	public float TimeLimit;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Moves along local forward at Speed units per second.
		trans.Translate (Vector3.forward * (Time.deltaTime * Speed));

		Timer += Time.deltaTime;

		// Each bullet removes itself after TimeLimit seconds.
		if (Timer > TimeLimit) {
			Destroy (this.gameObject);
		}
	}
}
