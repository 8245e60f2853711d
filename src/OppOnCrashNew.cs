/// <summary>
/// Variant for Opponent_AI_New cars. Side-lane hits use animations, the centre lane uses physics,
/// and revive goes through RestoreCarProperties.
/// </summary>
public class OppOnCrashNew : UnityEngine.MonoBehaviour {

    public Opponent_AI_New ParentAI;
    public ObjectFollowCS ParentMover;
    public bool FirstHitImpact;
    private int Temp;
    private UnityEngine.Vector3 OrignalPosition;
    private UnityEngine.Vector3 OrignalRotation;
    private bool Delay;
    public bool DeactivateTyreDirt;
    /// <summary>
    /// Only touched when DeactivateTyreDirt is set, so it may stay unassigned otherwise.
    /// </summary>
    public UnityEngine.GameObject TyreDirt;
    private UnityEngine.Vector3 CrashPosition1 = new UnityEngine.Vector3(7f, 2f, 10f);
    private UnityEngine.Vector3 CrashRotation1 = new UnityEngine.Vector3(20f, 20f, 20f);
    private UnityEngine.Vector3 CrashPosition2 = new UnityEngine.Vector3(-7f, 2f, 10f);
    private UnityEngine.Vector3 CrashRotation2 = new UnityEngine.Vector3(20f, 20f, 20f);
    private UnityEngine.Vector3 CrashPosition3 = new UnityEngine.Vector3(3f, 5f, -5f);
    private UnityEngine.Vector3 CrashRotation3 = new UnityEngine.Vector3(-20f, 20f, 20f);
    private UnityEngine.Vector3 CrashPosition4 = new UnityEngine.Vector3(-3f, 5f, -5f);
    private UnityEngine.Vector3 CrashRotation4 = new UnityEngine.Vector3(20f, 20f, 20f);
    private UnityEngine.Vector3 CrashPosition5 = new UnityEngine.Vector3(3f, 2f, -5f);
    private UnityEngine.Vector3 CrashRotation5 = new UnityEngine.Vector3(40f, 10f, -40f);
    private UnityEngine.Vector3 CrashPosition6 = new UnityEngine.Vector3(-3f, 2f, -5f);
    private UnityEngine.Vector3 CrashRotation6 = new UnityEngine.Vector3(40f, 10f, 40f);


    // Use this for initialization
    private void Start() {
        OrignalPosition = transform.localPosition;
        OrignalRotation = transform.localEulerAngles;
        HitImpactFalse();
    }

    // Update is called once per frame
    private void Update() {
        if (UnityEngine.PlayerPrefs.GetInt("REVIVED_NOW", 0) == 1 && !Delay) {
            UnityEngine.MonoBehaviour.print("Revived");
            Delay = true;
            Invoke("OnReviveOPP", 0.1f);
        }
        if (FirstHitImpact) {
            if (Temp == 1) {
                transform.localPosition = UnityEngine.Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition1, UnityEngine.Time.deltaTime * 3f);
                transform.localEulerAngles = UnityEngine.Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation1, UnityEngine.Time.deltaTime * 3f);
            }
            else if (Temp == 2) {
                transform.localPosition = UnityEngine.Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition2, UnityEngine.Time.deltaTime * 3f);
                transform.localEulerAngles = UnityEngine.Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation2, UnityEngine.Time.deltaTime * 3f);
            }
            else if (Temp == 3) {
                transform.localPosition = UnityEngine.Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition3, UnityEngine.Time.deltaTime * 3f);
                transform.localEulerAngles = UnityEngine.Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation3, UnityEngine.Time.deltaTime * 3f);
            }
            else if (Temp == 4) {
                transform.localPosition = UnityEngine.Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition4, UnityEngine.Time.deltaTime * 3f);
                transform.localEulerAngles = UnityEngine.Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation4, UnityEngine.Time.deltaTime * 3f);
            }
            else if (Temp == 5) {
                transform.localPosition = UnityEngine.Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition5, UnityEngine.Time.deltaTime * 3f);
                transform.localEulerAngles = UnityEngine.Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation5, UnityEngine.Time.deltaTime * 3f);
            }
            else if (Temp == 6) {
                transform.localPosition = UnityEngine.Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition6, UnityEngine.Time.deltaTime * 3f);
                transform.localEulerAngles = UnityEngine.Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation6, UnityEngine.Time.deltaTime * 3f);
            }
        }
    }

    private void HitImpactFalse() {
        transform.localPosition = OrignalPosition;
        transform.localEulerAngles = OrignalRotation;
        FirstHitImpact = false;
    }

    /// <summary>
    /// Invoked by name after a delay so the car first rises from the upward push before it falls.
    /// </summary>
    public void RigidGravity() {
        rigidbody.useGravity = true;
    }

    public void PlayRightLaneCrashAnimation() {
        // Doubles playback speed before the cross-fade, so the clip plays at twice its authored
        // rate.
        animation["RightLaneCrashAnimation"].speed = 2f;
        animation.CrossFade("RightLaneCrashAnimation", 0.2f);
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

    /// <summary>
    /// Reacts to the player hitting this car according to its lane. Lane values other than -1, 0
    /// and 1 do nothing.
    /// </summary>
    public void OnPlayerHit() {
        UnityEngine.MonoBehaviour.print("Play Player hit Anim");
        switch (ParentAI.CarLane) {
            case -1:
                PlayLeftLaneCrashAnimation();
                if (DeactivateTyreDirt) {
                    // The dirt is hidden 0.1 s in and shown again at 5 s. RestoreCarProperties, at
                    // 3 s, already shows it when the flag is set.
                    Invoke("DeactivTyreDirt", 0.1f);
                    Invoke("ActivTyreDirt", 5f);
                }
                gameObject.GetComponentInParent<Opponent_AI_New>().StopMoving();
                Invoke("RestoreCarProperties", 3f);
                break;
            case 0:
                // A trigger collider lets the tumbling car pass through others.
                // RestoreCarProperties turns this back off.
                gameObject.GetComponent<UnityEngine.BoxCollider>().isTrigger = true;
                rigidbody.constraints = UnityEngine.RigidbodyConstraints.None;
                rigidbody.mass = 10f;
                if (DeactivateTyreDirt) {
                    TyreDirt.SetActive(false);
                }
                // Mass 10 with a 25000 upward force makes it a strong launch. Gravity stays off
                // until RigidGravity runs 0.5 s later.
                rigidbody.AddForce((transform.up * 25000f));
                // Range(1, 3) yields 1 or 2, choosing the direction of the yaw spin.
                switch (UnityEngine.Random.Range(1, 3)) {
                    case 1:
                        rigidbody.AddTorque(100f, 200f, 100f);
                        break;
                    case 2:
                        rigidbody.AddTorque(100f, -200f, 100f);
                        break;
                }
                Invoke("RigidGravity", 0.5f);
                // The centre-lane tumble is cut short at 1.5 s, sooner than the 3 s used for the
                // side lanes.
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
    /// Returns the car to its driving state: movement and the run animation resume, it is fully
    /// frozen with gravity off, and collisions are solid again. Called after hits and on revive.
    /// </summary>
    public void RestoreCarProperties() {
        gameObject.GetComponentInParent<Opponent_AI_New>().ResumeMoving();
        gameObject.GetComponentInChildren<AnimationController>().RunAnimation();
        rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezeAll;
        // A near-zero mass keeps this body from pushing others that touch it while it is frozen.
        rigidbody.mass = 0.000001f;
        rigidbody.useGravity = false;
        gameObject.GetComponent<UnityEngine.BoxCollider>().isTrigger = false;
        if (DeactivateTyreDirt) {
            TyreDirt.SetActive(true);
        }
    }

    /// <summary>
    /// Mass 10 and a push depend on the lane: forward for the centre lane, and forward plus outward
    /// for the sides. Gravity is enabled 0.5 s later.
    /// </summary>
    public void OnPlayerCrash() {
        rigidbody.constraints = UnityEngine.RigidbodyConstraints.None;
        rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezePositionY;
        rigidbody.mass = 10f;
        switch (ParentAI.CarLane) {
            case -1:
                rigidbody.AddForce((transform.forward * 5000f));
                rigidbody.AddForce((-transform.right * 10000f));
                break;
            case 0:
                rigidbody.AddForce((transform.forward * 10000f));
                break;
            case 1:
                rigidbody.AddForce((transform.forward * 5000f));
                rigidbody.AddForce((transform.right * 10000f));
                break;
        }
        Invoke("RigidGravity", 0.5f);
    }

    public void OnReviveOPPold() {
        Delay = false;
        ParentMover.enabled = true;
        rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezeAll;
        rigidbody.mass = 0.01f;
    }

    /// <summary>
    /// Restores the car directly rather than through ParentMover, and clears Delay so a later
    /// revive can be scheduled.
    /// </summary>
    public void OnReviveOPP() {
        Delay = false;
        RestoreCarProperties();
    }

    /// <summary>
    /// Same lane-to-set mapping as OppOnCrashCS: -1 gives 2, 1 gives 1, and 0 gives a random set
    /// from 3 to 6.
    /// </summary>
    public void OnCrash() {
        if (ParentAI.CarLane == -1) {
            Temp = 2;
        }
        else if (ParentAI.CarLane == 0) {
            switch (UnityEngine.Random.Range(1, 5)) {
                case 1:
                    Temp = 3;
                    break;
                case 2:
                    Temp = 4;
                    break;
                case 3:
                    Temp = 5;
                    break;
                case 4:
                    Temp = 6;
                    break;
            }
        }
        else if (ParentAI.CarLane == 1) {
            Temp = 1;
        }
        FirstHitImpact = true;
        Invoke("HitImpactFalse", 1.5f);
    }

    private void ApplyForce(UnityEngine.Rigidbody body) {
        UnityEngine.Vector3 diff = body.transform.position - transform.position;
        body.AddForceAtPosition(diff.normalized, transform.position);
    }
}
