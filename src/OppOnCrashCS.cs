/*
 * Moves an opponent car's model when it is struck, in two ways. OnCrash picks a drift set from
 * ParentAI.CarLane. For 1.5 seconds Update then slides and tilts the local transform along that
 * set, after which HitImpactFalse snaps it back to the pose recorded in Start. OnPlayerCrash
 * instead disables ParentMover and hands the body to physics with a strong push. Update watches
 * the REVIVED_NOW flag in PlayerPrefs so it can undo that push through OnReviveOPP.
 */
using UnityEngine;

public class OppOnCrashCS : MonoBehaviour {

    public Opponent_AI_CS ParentAI;
    public ObjectFollowCS ParentMover;
    public bool FirstHitImpact;
    /// <summary>
    /// CrashSet stays 0 until OnCrash first sets it, and Update moves nothing while it is 0. Values
    /// 1 to 6 select the matching CrashPosition and CrashRotation pair.
    /// </summary>
    private int CrashSet;
    /// <summary>
    /// The local pose is captured once in Start, and every HitImpactFalse returns to it.
    /// </summary>
    private Vector3 OrignalPosition;
    private Vector3 OrignalRotation;
    /// <summary>
    /// This stops a flag that stays set from queuing another OnReviveOPP every frame. OnReviveOPP
    /// clears it, so while the flag remains 1 the revive repeats about every 0.1 seconds.
    /// </summary>
    private bool Delay;
    private Vector3 CrashPosition1 = new Vector3(7f, 2f, 10f);
    private Vector3 CrashRotation1 = new Vector3(20f, 20f, 20f);
    private Vector3 CrashPosition2 = new Vector3(-7f, 2f, 10f);
    private Vector3 CrashRotation2 = new Vector3(20f, 20f, 20f);
    private Vector3 CrashPosition3 = new Vector3(3f, 5f, -5f);
    private Vector3 CrashRotation3 = new Vector3(-20f, 20f, 20f);
    private Vector3 CrashPosition4 = new Vector3(-3f, 5f, -5f);
    private Vector3 CrashRotation4 = new Vector3(20f, 20f, 20f);
    private Vector3 CrashPosition5 = new Vector3(3f, 2f, -5f);
    private Vector3 CrashRotation5 = new Vector3(40f, 10f, -40f);
    private Vector3 CrashPosition6 = new Vector3(-3f, 2f, -5f);
    private Vector3 CrashRotation6 = new Vector3(40f, 10f, 40f);


    // Use this for initialization
    private void Start() {
        OrignalPosition = transform.localPosition;
        OrignalRotation = transform.localEulerAngles;
        HitImpactFalse();
    }

    // Update is called once per frame
    private void Update() {
        // An absent key reads as 0, so nothing happens until something stores 1 under it.
        if (PlayerPrefs.GetInt("REVIVED_NOW", 0) == 1 && !Delay) {
            print("Revived");
            Delay = true;
            Invoke("OnReviveOPP", 0.1f);
        }
        if (FirstHitImpact) {
            if (CrashSet == 1) {
                // Lerping from p to p + offset with t = deltaTime * 3 moves the car by offset *
                // deltaTime * 3, a steady three offsets per second. Example: set 1 at 60 fps gives
                // t = 0.05, which is (0.35, 0.1, 0.5) per frame and about (31.5, 9, 45) over the
                // 1.5 s window. The rotation grows 90 degrees per axis in the same time.
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition1, Time.deltaTime * 3f);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation1, Time.deltaTime * 3f);
            }
            else if (CrashSet == 2) {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition2, Time.deltaTime * 3f);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation2, Time.deltaTime * 3f);
            }
            else if (CrashSet == 3) {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition3, Time.deltaTime * 3f);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation3, Time.deltaTime * 3f);
            }
            else if (CrashSet == 4) {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition4, Time.deltaTime * 3f);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation4, Time.deltaTime * 3f);
            }
            else if (CrashSet == 5) {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition5, Time.deltaTime * 3f);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation5, Time.deltaTime * 3f);
            }
            else if (CrashSet == 6) {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition6, Time.deltaTime * 3f);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation6, Time.deltaTime * 3f);
            }
        }
    }

    private void HitImpactFalse() {
        transform.localPosition = OrignalPosition;
        transform.localEulerAngles = OrignalRotation;
        FirstHitImpact = false;
    }

    /// <summary>
    /// Nothing resets itself after this call; the car stays under physics until OnReviveOPP runs.
    /// </summary>
    public void OnPlayerCrash() {
        print("Play Player Crash Anim");
        ParentMover.enabled = false;
        rigidbody.constraints = RigidbodyConstraints.None;
        // This assignment replaces the one before it, so only the Y position stays frozen and the
        // car can slide and spin on its plane.
        rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
        rigidbody.mass = 200f;
        // Range(1, 3) yields 1 or 2, which pushes the car right or left with equal chance. At a
        // 0.02 s physics step, 100000 * 0.02 / 200 adds 10 units per second forward, and the side
        // force adds 5.
        switch (Random.Range(1, 3)) {
            case 1:
                rigidbody.AddForce(transform.forward * 100000f);
                rigidbody.AddForce(transform.right * 50000f);
                break;
            case 2:
                rigidbody.AddForce(transform.forward * 100000f);
                rigidbody.AddForce(-transform.right * 50000f);
                break;
        }
    }

    public void OnReviveOPP() {
        Delay = false;
        ParentMover.enabled = true;
        // Freezing every axis and restoring the light mass stop physics from moving the car, while
        // the re-enabled ParentMover takes over. Position and rotation are not reset.
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        rigidbody.mass = 0.01f;
    }

    /// <summary>
    /// Chooses the drift set from the lane. Lane -1 drifts toward -x and lane 1 toward +x. Lane 0
    /// picks one of sets 3 to 6 (Range(1, 5) yields 1 to 4). Any other lane keeps the previous
    /// CrashSet.
    /// </summary>
    public void OnCrash() {
        if (ParentAI.CarLane == -1) {
            CrashSet = 2;
        }
        else if (ParentAI.CarLane == 0) {
            switch (Random.Range(1, 5)) {
                case 1:
                    CrashSet = 3;
                    break;
                case 2:
                    CrashSet = 4;
                    break;
                case 3:
                    CrashSet = 5;
                    break;
                case 4:
                    CrashSet = 6;
                    break;
            }
        }
        else if (ParentAI.CarLane == 1) {
            CrashSet = 1;
        }
        // Each call queues its own HitImpactFalse, so a second OnCrash within 1.5 s is cut short
        // by the call still pending from the first.
        FirstHitImpact = true;
        Invoke("HitImpactFalse", 1.5f);
    }

    /// <summary>
    /// Pushes the other body away from this object with a unit-length force applied at this
    /// object's position, which can also turn it.
    /// </summary>
    private void ApplyForce(Rigidbody body) {
        Vector3 diff = body.transform.position - transform.position;
        body.AddForceAtPosition(diff.normalized, transform.position);
    }
}
