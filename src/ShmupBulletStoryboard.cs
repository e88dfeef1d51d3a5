/*
 * Runs a fixed timeline of bullet spawns. FixedUpdate accumulates physics-step time into TimerTick
 * and turns each full second into an increment of Second. On each new second it looks Second up in
 * a switch of scheduled cues. A matching cue clones one or more prefabs from BulletSprays at
 * offsets from thisTrans, copies its rotation, and then clears AllowInstantiate so the cue fires
 * once even though FixedUpdate runs many times within that second. Seconds with no case spawn
 * nothing. At second 150 EndingManager is activated instead, and no case lies beyond it.
 */
using UnityEngine;
using System.Collections;

public class ShmupBulletStoryboard : MonoBehaviour {

    /// <summary>
    /// Anchor for every spawn. Its position is read at the moment each cue runs, so patterns follow
    /// it if it moves, and its rotation is handed to every clone.
    /// </summary>
    public Transform thisTrans;
    /// <summary>
    /// Seconds of fixed time gathered toward the next whole second; it stays between 0 and just
    /// over 1.
    /// </summary>
    public float TimerTick;
    /// <summary>
    /// Count of whole seconds elapsed and the key the switch in FixedUpdate matches on; it keeps
    /// rising after 150, where no further case exists.
    /// </summary>
    public int Second;
    /// <summary>
    /// Raised once per new second and lowered by the spawning cue that handles it, so each spawning
    /// cue runs in only one fixed step of its second.
    /// </summary>
    public bool AllowInstantiate;
    /// <summary>
    /// Cues index this array from 0 through 13, so it needs at least fourteen assigned prefabs; a
    /// cue that reaches a missing index throws IndexOutOfRangeException at that second, and a null
    /// entry makes Instantiate throw ArgumentException.
    /// </summary>
    public GameObject[] BulletSprays;
    /// <summary>
    /// Switched on at second 150, so it must be assigned before the timeline gets there.
    /// </summary>
    public GameObject EndingManager;
    public AudioSource Music;

	/// <summary>
	/// Nothing is reset here, so TimerTick, Second and AllowInstantiate start from their serialized
	/// values; a starting Second above 0 begins the schedule later and passes over the cues it is
	/// already beyond.
	/// </summary>
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Timing lives here rather than in Update, so the schedule advances with the fixed timestep:
    /// Time.deltaTime read inside FixedUpdate gives that step, for example 0.02, which makes
    /// roughly 50 calls per counted second.
    /// </summary>
    void FixedUpdate()
    {


        TimerTick += Time.deltaTime;

        if (TimerTick >= 1)
        {
           
            Second += 1;
            // Resetting to 0 instead of subtracting 1 drops the overshoot: with a 0.03 step
            // TimerTick reaches about 1.02 after 34 steps, and the 0.02 excess is lost, so each
            // counted second lasts at least one second of fixed time.
            TimerTick = 0;
            AllowInstantiate = true;
           
        }

        // Between second boundaries the flag is already false after a cue ran, so the switch is
        // skipped; when the second has no cue the flag stays true and the switch re-runs each step
        // without a match until the next second.
        if (AllowInstantiate == true)
        {

            // Case labels are matched by value, so their order in the source, such as 53 after 60
            // or 64 after 150, has no effect on when they fire.
            switch (Second)
            {
                // Stack 3
                case 15:
                    // First cue, at second 15, comes after roughly fifteen seconds of fixed time
                    // from a Second of 0. The prefab goes 150 right and, at 16, 150 left, both 75
                    // above the anchor. Vector2 converts to a Vector3 with z 0, so clones sit at z
                    // 0 whatever the anchor's z.
                    Instantiate(BulletSprays[0], new Vector2(thisTrans.position.x+150, thisTrans.position.y + 75) , thisTrans.rotation);
                    // Clearing the flag here keeps this cue from spawning again on the remaining
                    // fixed steps of second 15.
                    AllowInstantiate = false;
                    break;
                case 16:
                    Instantiate(BulletSprays[0], new Vector2(thisTrans.position.x-150, thisTrans.position.y + 75), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;


                // Seconds 18 to 20 spawn prefab 1 on the anchor's x, with the height stepping 75,
                // 85, 95.
                case 18:
                    Instantiate(BulletSprays[1], new Vector2(thisTrans.position.x, thisTrans.position.y + 75), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 19:
                    Instantiate(BulletSprays[1], new Vector2(thisTrans.position.x, thisTrans.position.y + 85), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 20:
                    Instantiate(BulletSprays[1], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;




                // Seconds 22, 23 and 24 spawn the same prefab at the same offset once each, with
                // second 21 left empty between this group and the previous one.
                case 22:
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 23:
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 24:
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;



                // Two different prefabs are spawned at one point within the same step.
                case 27:
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[3], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                // From 30 to 40, prefab 4 steps down 95, 85, 75, 65 on even seconds; prefab 5
                // joins at 34 at height 95 and follows the same descent, ending at 65 on second
                // 40.
                case 30:
                    Instantiate(BulletSprays[4], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 32:
                    Instantiate(BulletSprays[4], new Vector2(thisTrans.position.x, thisTrans.position.y + 85), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 34:
                    Instantiate(BulletSprays[4], new Vector2(thisTrans.position.x, thisTrans.position.y + 75), thisTrans.rotation);
                    Instantiate(BulletSprays[5], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 36:
                    Instantiate(BulletSprays[4], new Vector2(thisTrans.position.x, thisTrans.position.y + 65), thisTrans.rotation);
                    Instantiate(BulletSprays[5], new Vector2(thisTrans.position.x, thisTrans.position.y + 85), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 38:
                    Instantiate(BulletSprays[5], new Vector2(thisTrans.position.x, thisTrans.position.y + 75), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 40:
                    Instantiate(BulletSprays[5], new Vector2(thisTrans.position.x, thisTrans.position.y + 65), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;



                // Seconds 50 to 68 use prefabs 7 and 8, often together at one point; second 53 is
                // listed after 60 but fires between 50 and 56.
                case 50:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 56:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 60:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 53:
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;


                // Prefab 9 is placed 23 right and 65 up here and in later cues, an offset apart
                // from the centred +95 height most spawns use.
                case 109:
                    Instantiate(BulletSprays[1], new Vector2(thisTrans.position.x , thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[9], new Vector2(thisTrans.position.x + 23, thisTrans.position.y + 65), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;


                case 115:
                    // Prefabs 7 and 8 are split 35 to the left and right of the anchor, while
                    // prefab 9 keeps its +23, +65 offset.
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x - 35, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x + 35, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[9], new Vector2(thisTrans.position.x + 23, thisTrans.position.y + 65), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 119:
                    // (92-5) evaluates to 87, so this spawn sits 87 above the anchor and 23 to its
                    // right.
                    Instantiate(BulletSprays[6], new Vector2(thisTrans.position.x + 23, thisTrans.position.y + (92-5)), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;





                // From 130 to 149, cues use prefabs 10 to 13, every three seconds at first and
                // then on each second from 145 to 149.
                case 130:
                    Instantiate(BulletSprays[10], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 133:
                    Instantiate(BulletSprays[11], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;


                case 136:
                    Instantiate(BulletSprays[12], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[11], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 139:
                    Instantiate(BulletSprays[12], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[10], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 142:
                    Instantiate(BulletSprays[13], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[6], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x + 23, thisTrans.position.y + 65), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 145:
                    Instantiate(BulletSprays[13], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[12], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 146:
                    Instantiate(BulletSprays[13], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[12], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 147:
                    Instantiate(BulletSprays[13], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[12], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x-35, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x+35, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[9], new Vector2(thisTrans.position.x + 23, thisTrans.position.y + 65), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                // The busiest cue spawns six clones in one step, with prefab 2 placed twice at the
                // same (x, y+65) point.
                case 148:
                    Instantiate(BulletSprays[13], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[12], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);

                 

                    Instantiate(BulletSprays[6], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x , thisTrans.position.y + 65), thisTrans.rotation);

                 
                    Instantiate(BulletSprays[1], new Vector2(thisTrans.position.x , thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x , thisTrans.position.y + 65), thisTrans.rotation);
                 
                 
                    AllowInstantiate = false;
                    break;


                case 149:
                    Instantiate(BulletSprays[13], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[12], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 150:
                    // This case does not clear AllowInstantiate, so SetActive(true) is called
                    // again on every fixed step for the rest of second 150; from 151 on no case
                    // matches.
                    EndingManager.SetActive(true);
                    break;

                // Seconds 64 to 68 and 73 repeat the 7 and 8 pair on the centre line, 95 above the
                // anchor.
                case 64:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 65:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 66:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 67:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 68:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 73:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 74:
                    // Seconds 74 and 75 bring back prefabs 0 and 1, now centred rather than offset
                    // sideways as at 15 to 20.
                    Instantiate(BulletSprays[0], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;  
                case 75:
                    Instantiate(BulletSprays[1], new Vector2(thisTrans.position.x, thisTrans.position.y + 85), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;


                case 78:
                    // A mirrored spawn: prefab 2 goes 95 to the right and prefab 1 95 to the left,
                    // both 95 above the anchor.
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x + 95, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[1], new Vector2(thisTrans.position.x - 95, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 80:
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x + 23, thisTrans.position.y + 65), thisTrans.rotation);
                    // Offsets here, 91 left and 105 up for prefab 7, differ from the shared +95
                    // height, so this clone appears higher and further out.
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x - 91, thisTrans.position.y + 105), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 82:
                    Instantiate(BulletSprays[3], new Vector2(thisTrans.position.x + 25, thisTrans.position.y + 75), thisTrans.rotation);
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x - 34, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

            

   
               
                // Seconds 84 to 89 widen the 7 and 8 pair by 5 each second: at 84 they sit 10
                // either side of x, at 86 at x-20 and x+20, and at 89 at x-35 and x+35.
                case 84:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x - 10, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x +10, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 85:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x-15, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x + 15, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 86:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x -20, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x + 20, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;

                case 87:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x - 25, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x + 25, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 88:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x - 30, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x + 30, thisTrans.position.y + 95), thisTrans.rotation);
                    // Second 88 adds prefabs 2 and 3 on the centre line to the widening pair, four
                    // clones in all.
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x  , thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[3], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 89:
                    Instantiate(BulletSprays[7], new Vector2(thisTrans.position.x - 35, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[8], new Vector2(thisTrans.position.x + 35, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;  
                

                
       
                    // burst
                case 97:
                    // This group spawns prefab 6 at 97 and prefab 9 at 99, then both together at
                    // 101 at the same centred point.
                    Instantiate(BulletSprays[6], new Vector2(thisTrans.position.x , thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 99:
                    Instantiate(BulletSprays[9], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 101:
                    Instantiate(BulletSprays[6], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    Instantiate(BulletSprays[9], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                case 105:
                    Instantiate(BulletSprays[6], new Vector2(thisTrans.position.x, thisTrans.position.y + 95), thisTrans.rotation);
                    // Second 105 pairs prefab 6 at the centre with prefab 2 at the +23, +65 offset
                    // that several later cues reuse.
                    Instantiate(BulletSprays[2], new Vector2(thisTrans.position.x + 23, thisTrans.position.y + 65), thisTrans.rotation);
                    AllowInstantiate = false;
                    break;
                
            }

            
        }






    }

   
}
