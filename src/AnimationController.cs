/*
 * Plays clips on the attached Animation by trying each name in both capitalizations: looping run
 * on enable, lie-down, a held death pose, a queued menu sequence and a hit reaction on touching a
 * wolf.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
	private Animation animComponent;

	// Use this for initialization
	void OnEnable () {
		animation.wrapMode = WrapMode.Loop;
		RunAnimation ();
	}
	public void RunAnimation () {
		// Level 2 never plays the run clip; a model with neither name plays nothing.
		if (Application.loadedLevel != 2) {
			if (animation["Run"]) {
				animation.Play ("Run");	
			} 
			else if (animation ["run"]) {
				animation.Play ("run"); 
			}
		}
	}
	
	void Start () {
	
	}
	public void FinishAnimation () {
		if (animation["LieDown"]) {
			animation.CrossFade("LieDown");	
		}
		else if (animation["liedown"]) {
			animation.CrossFade("liedown");	
		}
	}
	public void DeathAnimation () {
		if (animation["death"]) {
			// ClampForever holds the final death frame rather than looping as OnEnable set.
			animation["death"].wrapMode = WrapMode.ClampForever;
			animation.CrossFade("death");	
		}
		else if (animation["Death"]) {
			animation["Death"].wrapMode = WrapMode.ClampForever;
			animation.CrossFade("Death");	
		}
	}
	public void MainmenuShowoffAnimation () {
		animComponent = GetComponent<Animation>();

		animComponent.PlayQueued("liedown");
		animComponent.PlayQueued("getup");
		animComponent.PlayQueued("run");
		animComponent.PlayQueued("barking");
		// CompleteOthers starts idle only once every clip queued before it has finished.
		animComponent.PlayQueued("idle", QueueMode.CompleteOthers);
	}
	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "wolf") {
			animation.CrossFade ("Hit Back");
		}
	}
	void Update () {
		
	}
}
