/*
 * Drives a legacy Animation component from a small state machine for a physics-moved character.
 * Controller events (jump, attack) and the public OnRoar set the state, and Invoke callbacks timed
 * to clip lengths return it to Normal. FixedUpdate turns ground contact into landing. Update
 * cross-fades the clip for the current state and, on levels 4 and 5, mirrors walk and run flags
 * onto companion Animators. LateUpdate twists hub and spine in opposite directions toward the
 * horizontal velocity.
 */
using UnityEngine;

/// <summary>
/// Guarantees the ThirdPersonController that Start fetches and subscribes to.
/// </summary>
[RequireComponent(typeof(ThirdPersonController))]
public class AnimationController : MonoBehaviour {

    public float walkSpeed = 0.2f;
    public float runSpeed = 1.0f;
    public float rotationSpeed = 6.0f;
    public float shuffleSpeed = 7.0f;
    public float runningLandingFactor = 0.2f;

    enum CharacterState {
        Normal,
        Jumping,
		Roaring,
        Falling,
        Landing,
		Attacking,
		Eating,
    }

    /// <summary>
    /// Starting as Falling makes the first grounded FixedUpdate run OnLand.
    /// </summary>
    CharacterState state = CharacterState.Falling;
    /// <summary>
    /// These three Animators are filled by tag lookup in Start and only touched in Update on the
    /// matching level (4, or 5 for the two "InLev6" fields).
    /// </summary>
    public Animator AnimatorOfFemale;
    public Animator AnimatorOfFemaleInLev6;
    public Animator AnimatorOFChildInLev6;
    public Animation target;

    public Rigidbody rigidbody;
    public Transform root;
    public Transform spine;
    public Transform hub;

    ThirdPersonController controller;

    /// <summary>
    /// Smoothed twist angle in degrees, eased each LateUpdate toward the target from the velocity.
    /// </summary>
    float currentRotation = 0.0f;
    /// <summary>
    /// Lags behind root.forward so that turning on the spot can be detected and shown as a shuffle.
    /// </summary>
    Vector3 lastRootForward;
    
    /// <summary>
    /// Cleared when a jump or action starts and set again once the character is airborne, so the
    /// grounded frames at take-off don't count as landing.
    /// </summary>
    bool canLand = true;

    /// <summary>
    /// Vertical speed is dropped, so walkSpeed and runSpeed thresholds compare ground speed only.
    /// </summary>
    Vector3 HorizontalMovement {
        get {
            return new Vector3 (rigidbody.velocity.x, 0, rigidbody.velocity.z);
        }
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, pre-filling the
    /// references.
    /// </summary>
    void Reset () {
        Setup ();
    }

    /// <summary>
    /// Only fills references still unassigned, keeping anything set in the Inspector.
    /// </summary>
    void Setup () {
        if (target == null) {
            target = GetComponent<Animation> ();
        }
        if (rigidbody == null) {
            rigidbody = GetComponent<Rigidbody> ();
        }
    }

    void Start () {
        Setup ();

        // A failed check disables this component and leaves the events unsubscribed, but the level
        // lookups below still run.
        if (VerifySetup ()) {
            controller = GetComponent<ThirdPersonController> ();
            controller.onJump += OnJump;
                       controller.onAttack += OnAttack;

            currentRotation = 0.0f;
            lastRootForward = root.forward;
        }
        if(GameConstants.levelNo==4){
			   GameObject FemaleGameObject = GameObject.FindGameObjectWithTag("FemaleRacer");
         AnimatorOfFemale= FemaleGameObject.GetComponent<Animator>();
        }
         if(GameConstants.levelNo==5){
			   GameObject FemaleGameObject = GameObject.FindGameObjectWithTag("FemalRacer2");
             GameObject ChildGameObject = GameObject.FindGameObjectWithTag("FemalRacer3");
         AnimatorOfFemaleInLev6= FemaleGameObject.GetComponent<Animator>();
         AnimatorOFChildInLev6= ChildGameObject.GetComponent<Animator>();
        }

    }

    bool VerifySetup () {
        // Short-circuits, so only the first missing reference is logged.
        return VerifySetup (target, "target") &&
            VerifySetup (rigidbody, "rigidbody") &&
            VerifySetup (root, "root") &&
            VerifySetup (spine, "spine") &&
            VerifySetup (hub, "hub");
    }

    bool VerifySetup (Component component, string name) {
        if (component == null) {
            Debug.LogError ("No " + name + " assigned. Please correct and restart.");
            // Disabling the component stops Update, FixedUpdate and LateUpdate.
            enabled = false;
            return false;
        }
        return true;
    }

    void OnJump () {
        canLand = false;
        state = CharacterState.Jumping;
        Debug.Log("Jumping ...........");
        // After the Jump clip's length, aho forces Normal whatever the state is by then.
        Invoke ("aho", target ["Jump"].length);
}

    /// <summary>
    /// The only path into Roaring; aho returns to Normal after the Roar clip.
    /// </summary>
    public void OnRoar () {
        state = CharacterState.Roaring;
        Debug.Log("Tiger Is Roaring......");
        Invoke ("aho", target ["Roar"].length);
    }

    void aho()
     {
         state = CharacterState.Normal;

     }

void OnAttack () {
        canLand = false;

		state = CharacterState.Attacking;
		Debug.Log("Attacking ...........OnAttack");
		// With a 2 s Attack clip, AttackScoreCalculate logs at 1 s and Attack resets the state and
		// controller.isAttacking at 2 s.
		Invoke ("Attack", target ["Attack"].length);
		Invoke ("AttackScoreCalculate", target ["Attack"].length/2);
    }
	
	void onEating () {
        canLand = false;

		state = CharacterState.Eating;
		Debug.Log("Eating ...........OnAttack");
		// Same timing pattern as OnAttack, with Eat clearing controller.isEating.
		Invoke ("Eat", target ["Eat"].length);
			Invoke ("EatScoreCalculate", target ["Eat"].length/2);
    }


    void OnLand () {
        canLand = false;
        state = CharacterState.Landing;
        // Slow landings wait the full Land clip and moving ones a fraction: a 1 s clip gives 1 s
        // below walkSpeed and 0.2 s otherwise with the default factor.
        Invoke ("Land", target ["Land"].length * (HorizontalMovement.magnitude < walkSpeed ? 1.0f : runningLandingFactor));
    }

	void Attack () {
		Debug.Log("Lion Hit point yahan calculate hain ");
        state = CharacterState.Normal;
        controller.isAttacking = false;
    }
	
	void Eat () {
		Debug.Log("Lion Hit point yahan calculate hain ");
        state = CharacterState.Normal;
        controller.isEating = false;
    }
	
	void EatScoreCalculate () {
		Debug.Log("EatScoreCalculate score 5 ");

    }
	void AttackScoreCalculate () {
		Debug.Log("AttackScoreCalculate score 5 ");

    }

    /// <summary>
    /// Switches to Falling only while airborne.
    /// </summary>
    void Fall () {
        // in air falling
        if (controller.Grounded)
            return;
        state = CharacterState.Falling;
    }

    void Land () {
        // Ignores a stale callback if something else has replaced Landing since OnLand scheduled
        // it.
        if (state != CharacterState.Landing)
            return;

        state = CharacterState.Normal;
    }

    void FixedUpdate () {
        if (controller.Grounded) {
            // A jump only lands after canLand was set while airborne; a fall lands on the first
            // grounded step.
            if (state == CharacterState.Falling || 
                (state == CharacterState.Jumping && canLand)) { 
                OnLand ();
            }
        } 
        else {
            // move from falling to hit ground and walk smoothly again
            if (state == CharacterState.Jumping)
                canLand = true;
        }
    }

    void Update () {

        switch (state) {

            case CharacterState.Normal:
                Vector3 hm = HorizontalMovement;
                if (hm.magnitude < walkSpeed) {
                    // Below walkSpeed, if the root has turned more than 1° from the lagged
                    // forward, the Land clip plays as a shuffle while lastRootForward slerps
                    // toward it at shuffleSpeed; within 1° it settles to Idle.
                    if (Vector3.Angle (lastRootForward, root.forward) > 1.0f) {
                        target.CrossFade ("Land");
                        lastRootForward = Vector3.Slerp (lastRootForward, root.forward, Time.deltaTime * shuffleSpeed);
                    }
                    else {
                        target.CrossFade ("Idle");
                        if(GameConstants.levelNo==4){
                            AnimatorOfFemale.SetBool("IsWalking",false);
                            AnimatorOfFemale.SetBool("IsRunning",false);
                        }
                         if(GameConstants.levelNo==5){
                            AnimatorOfFemaleInLev6.SetBool("IsWalking",false);
                            AnimatorOfFemaleInLev6.SetBool("IsRunning",false);
                            AnimatorOFChildInLev6.SetBool("IsWalking",false);
                            AnimatorOFChildInLev6.SetBool("IsRunning",false);
                        }
                    }
                } 
              else {
                    AnimationState aw = target ["Walk"];

                    // Moving more than 91° away from facing counts as backward, so both Walk and
                    // Run are set to speed -1 to play in reverse.
                    float dir = (Vector3.Angle (root.forward, hm) > 91.0f) ? -1.0f : 1.0f;
                    target ["Run"].speed = dir;
                    aw.speed = dir;

                    // in walk mode and starting run?
                    if (hm.magnitude < runSpeed) {
                        target.CrossFade ("Walk");
                        if(GameConstants.levelNo==4){
                            AnimatorOfFemale.SetBool("IsWalking",true);
                            AnimatorOfFemale.SetBool("IsRunning",false);
                        }
                        if(GameConstants.levelNo==5){
                            AnimatorOfFemaleInLev6.SetBool("IsWalking",true);
                            AnimatorOfFemaleInLev6.SetBool("IsRunning",false);
                            AnimatorOFChildInLev6.SetBool("IsWalking",true);
                            AnimatorOFChildInLev6.SetBool("IsRunning",false);

                        }
						Debug.Log("Player Is In Walk Form");
                    } else if (target ["Walk"].speed == 1.0f || target ["Run"].speed == 1.0f) {
                        target.CrossFade ("Run");
                         if(GameConstants.levelNo==4){
                            AnimatorOfFemale.SetBool("IsWalking",false);
                            AnimatorOfFemale.SetBool("IsRunning",true);
                        }
                        if(GameConstants.levelNo==5){
                            AnimatorOfFemaleInLev6.SetBool("IsWalking",false);
                            AnimatorOfFemaleInLev6.SetBool("IsRunning",true);
                            AnimatorOFChildInLev6.SetBool("IsWalking",false);
                            AnimatorOFChildInLev6.SetBool("IsRunning",true);
                        }
						Debug.Log("Player Is In Run Form");
                    }

                    // do not shuffle in running start
                    lastRootForward = root.forward;
                }
                break;
            
            case CharacterState.Jumping:
                target.CrossFade ("Jump");
                break;
            
            case CharacterState.Falling:
                target.CrossFade ("fall");
                break;

            case CharacterState.Landing:
                target.CrossFade ("Land");
                break;

			case CharacterState.Attacking:
				target.CrossFade ("Attack");
                break;
				
			case CharacterState.Roaring:
				target.CrossFade ("Roar");
                break;

			case CharacterState.Eating:
				target.CrossFade ("Eat");
                break;
        }
    }

    void LateUpdate () {

        float rotation = 0;
        
        // rotating character root from walking direction
        Vector3 hm = HorizontalMovement;
        
        // Below walkSpeed the target twist is 0, so currentRotation eases back to straight.
        if (hm.magnitude >= walkSpeed) {
            rotation = Vector3.Angle (hm, new Vector3 (root.forward.x, 0, root.forward.z));
            // Sign is negative when the velocity lies nearer the left than the right of the root.
            if (Vector3.Angle (hm, root.right) > Vector3.Angle (hm, root.right * -1)) {
                rotation *= -1;
            }
            // Folds backward motion toward the front: 150° becomes -30° and -120° becomes 60°.
            if (Mathf.Abs (rotation) > 91) {
                rotation += rotation > 0 ? -180 : 180;
            }
        }
        
        currentRotation = Mathf.Lerp (currentRotation, rotation, Time.deltaTime * rotationSpeed);
        // Hub turns by the angle and spine by its negative, so the upper body counter-rotates
        // against the lower.
        hub.RotateAround (hub.position, root.up, currentRotation);
        spine.RotateAround (spine.position, root.up, currentRotation * -1);
    }

}
