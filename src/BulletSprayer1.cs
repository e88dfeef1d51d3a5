/*
 * Moves an emitter through a list of waypoints, firing one bullet pattern per step and then
 * destroying its parent. Timer rises at TimerSpeed per second; each time it reaches 1, the pattern
 * at the current index is spawned with the parent's rotation and the index advances, so a
 * TimerSpeed of 2 gives a step every half second. The emitter scales in from zero, shrinks away on
 * its last waypoint, and eases toward each waypoint's x and y.
 */
using UnityEngine;

public class BulletSprayer1 : MonoBehaviour {
	public Transform thisTrans;
	public GameObject ParentObj;
	public GameObject[] BulletPattern;
	public Transform[] Positions;
	public int CurrentPosition;

	public float Timer;
	public float TimerSpeed;
	public float MoveSpeed;
	public float ScaleVanish;

	// Use this for initialization
	void Start () {
		thisTrans.localScale = new Vector3 (0f, 0f, 0f);
	}

	public void SprayBullets () {
		Instantiate (BulletPattern [CurrentPosition], thisTrans.position, ParentObj.transform.rotation);
	}

	public void Destroy () {
		Destroy (ParentObj);
	}
	
	// Update is called once per frame
	void Update () {
		Timer += Time.deltaTime * TimerSpeed;

		if (Timer >= 1f) {
			if (BulletPattern [CurrentPosition] != null) {
				SprayBullets ();
			}
			CurrentPosition++;
			Timer = 0f;

			if (CurrentPosition == Positions.Length) {
				Destroy ();
			}
		}

		if (CurrentPosition < Positions.Length - 1) {
			if (ScaleVanish < 1f) {
				ScaleVanish += Time.deltaTime * 4f;
			}
		} else {
			if (ScaleVanish > 0f) {
				ScaleVanish -= Time.deltaTime * 4f;
			}
		}

		thisTrans.localScale = new Vector3 (ScaleVanish, ScaleVanish, ScaleVanish);

		// Skips the frame where the index equals Positions.Length, because the parent's
		// destruction only takes effect after this Update.
		if (CurrentPosition != Positions.Length) {
			thisTrans.position = new Vector3 (Mathf.Lerp (thisTrans.position.x, Positions [CurrentPosition].position.x, Time.deltaTime * MoveSpeed), Mathf.Lerp (thisTrans.position.y, Positions [CurrentPosition].position.y, Time.deltaTime * MoveSpeed), thisTrans.position.z);
		}
	}
}
