/*
 * Handles an opponent car's reactions to impacts. OnCrash gives the same timed drift as
 * OnOnCrash-style logic below, and OnPlayerHit responds by lane. Side lanes play a crash clip,
 * stop the parent Opponent_AI_New and restore after 3 seconds, while the centre lane launches the
 * body as a spinning trigger and restores after 1.5 seconds. RestoreCarProperties is the shared
 * reset: it resumes movement and the run animation, refreezes the rigidbody and turns gravity and
 * the trigger off again. The REVIVED_NOW flag in PlayerPrefs, polled in Update, leads to the same
 * reset.
 */
using UnityEngine;

public class OppOnCrashNew : MonoBehaviour {

    public Opponent_AI_New ParentAI;
    public ObjectFollowCS ParentMover;
    public bool FirstHitImpact;
    private int CrashSet;
    private Vector3 OrignalPosition;
    private Vector3 OrignalRotation;
    private bool Delay;
    /// <summary>
    /// When this is set, TyreDirt is switched off during hits and back on afterwards, so TyreDirt
    /// must be assigned.
    /// </summary>
    public bool DeactivateTyreDirt;
    public GameObject TyreDirt;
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
        if (PlayerPrefs.GetInt("REVIVED_NOW", 0) == 1 && !Delay) {
            print("Revived");
            Delay = true;
            // OnReviveOPP calls RestoreCarProperties, so a revive resumes movement and clears any
            // trigger, gravity or loose constraints left by a hit or crash.
            Invoke("OnReviveOPP", 0.1f);
        }
        if (FirstHitImpact) {
            if (CrashSet == 1) {
                // Each frame adds offset * deltaTime * 3, which is three offsets per second, until
                // HitImpactFalse stops it after 1.5 s. That comes to about 4.5 offsets in total.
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
    /// This runs 0.5 s after a launch or crash, so the car first rises or slides without gravity.
    /// RestoreCarProperties turns gravity off again.
    /// </summary>
    public void RigidGravity() {
        rigidbody.useGravity = true;
    }

    public void PlayRightLaneCrashAnimation() {
        animation["RightLaneCrashAnimation"].speed = 2f;
        animation.CrossFade("RightLaneCrashAnimation", 0.2f);
        // GetComponentInChildren checks this object first and then its children.
        // RestoreCarProperties later switches the same component back to running.
        gameObject.GetComponentInChildren<AnimationController>().DeathAnimation();
    }

    public void PlayLeftLaneCrashAnimation() {
        animation["LeftLaneCrashAnimation"].speed = 2f;
        animation.CrossFade("LeftLaneCrashAnimation", 0.2f);
        gameObject.GetComponentInChildren<AnimationController>().DeathAnimation();
    }

    public void DeactivTyreDirt() {
        TyreDirt.SetActive(false);
    }

    public void ActivTyreDirt() {
        TyreDirt.SetActive(true);
    }

    public void OnPlayerHit() {
        print("Play Player hit Anim");
        // Lanes other than -1, 0 and 1 match no case and have no effect.
        switch (ParentAI.CarLane) {
            case -1:
                PlayLeftLaneCrashAnimation();
                if (DeactivateTyreDirt) {
                    Invoke("DeactivTyreDirt", 0.1f);
                    // The dirt goes off after 0.1 s, and RestoreCarProperties turns it back on at
                    // 3 s, so this 5 s call finds it already active. On the right lane the 2 s
                    // call brings it back before the restore.
                    Invoke("ActivTyreDirt", 5f);
                }
                gameObject.GetComponentInParent<Opponent_AI_New>().StopMoving();
                Invoke("RestoreCarProperties", 3f);
                break;
            case 0:
                // As a trigger, the collider lets the launched car pass through other colliders
                // without a collision response.
                gameObject.GetComponent<BoxCollider>().isTrigger = true;
                rigidbody.constraints = RigidbodyConstraints.None;
                rigidbody.mass = 10f;
                if (DeactivateTyreDirt) {
                    TyreDirt.SetActive(false);
                }
                // At a 0.02 s physics step, 25000 * 0.02 / 10 adds 50 units per second upward, and
                // no gravity acts until RigidGravity runs at 0.5 s.
                rigidbody.AddForce(transform.up * 25000f);
                // Range(1, 3) yields 1 or 2, so the yaw torque spins the car one way or the other
                // with equal chance.
                switch (Random.Range(1, 3)) {
                    case 1:
                        rigidbody.AddTorque(100f, 200f, 100f);
                        break;
                    case 2:
                        rigidbody.AddTorque(100f, -200f, 100f);
                        break;
                }
                Invoke("RigidGravity", 0.5f);
                Invoke("RestoreCarProperties", 1.5f);
                break;
            case 1:
                PlayRightLaneCrashAnimation();
                if (DeactivateTyreDirt) {
                    Invoke("DeactivTyreDirt", 0.1f);
                    Invoke("ActivTyreDirt", 2f);
                }
                gameObject.GetComponentInParent<Opponent_AI_New>().StopMoving();
                Invoke("RestoreCarProperties", 3f);
                break;
        }
    }

    /// <summary>
    /// Position and rotation stay where the hit left them; only the movement, animation, physics
    /// and collider state are reset.
    /// </summary>
    public void RestoreCarProperties() {
        gameObject.GetComponentInParent<Opponent_AI_New>().ResumeMoving();
        gameObject.GetComponentInChildren<AnimationController>().RunAnimation();
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        rigidbody.mass = 0.000001f;
        rigidbody.useGravity = false;
        gameObject.GetComponent<BoxCollider>().isTrigger = false;
        if (DeactivateTyreDirt) {
            TyreDirt.SetActive(true);
        }
    }

    /// <summary>
    /// The lane sets the direction. Side lanes get 5000 forward and 10000 outward, and the centre
    /// lane gets 10000 straight ahead. At mass 10 and a 0.02 s step, 10000 adds 20 units per
    /// second. No restore is scheduled here, so only a revive resets the car.
    /// </summary>
    public void OnPlayerCrash() {
        rigidbody.constraints = RigidbodyConstraints.None;
        // This replaces the assignment above, so only the Y position stays frozen.
        rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
        rigidbody.mass = 10f;
        switch (ParentAI.CarLane) {
            case -1:
                rigidbody.AddForce(transform.forward * 5000f);
                rigidbody.AddForce(-transform.right * 10000f);
                break;
            case 0:
                rigidbody.AddForce(transform.forward * 10000f);
                break;
            case 1:
                rigidbody.AddForce(transform.forward * 5000f);
                rigidbody.AddForce(transform.right * 10000f);
                break;
        }
        Invoke("RigidGravity", 0.5f);
    }

    /// <summary>
    /// Re-enables ParentMover and refreezes the body without calling RestoreCarProperties. Update's
    /// revive path calls OnReviveOPP instead.
    /// </summary>
    public void OnReviveOPPold() {
        Delay = false;
        ParentMover.enabled = true;
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        rigidbody.mass = 0.01f;
    }

    public void OnReviveOPP() {
        Delay = false;
        RestoreCarProperties();
    }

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
        FirstHitImpact = true;
        // Each call queues its own snap-back, so a second OnCrash within 1.5 s is ended by the
        // call still pending from the first.
        Invoke("HitImpactFalse", 1.5f);
    }

    /// <summary>
    /// Pushes the other body away with a unit-length force applied at this object's position.
    /// </summary>
    private void ApplyForce(Rigidbody body) {
        Vector3 diff = body.transform.position - transform.position;
        body.AddForceAtPosition(diff.normalized, transform.position);
    }
}
