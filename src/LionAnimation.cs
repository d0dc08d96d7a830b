/*
 * Plays random clips from LionAnimationNames in a self-rescheduling loop. Start creates an audio
 * source for each assigned clip and starts the first pick. Each pick plays a matching sound for
 * Roar, Attack or jumpAttack, plays the clip, and schedules LionAnimFunctionEnd after the clip's
 * length. That handler stops the clip and picks again.
 */
using UnityEngine;

public class LionAnimation : MonoBehaviour {
    public string[]LionAnimationNames;
    private int AnimNum;
    private Animation target;
    private AudioSource LionAudioSource;
    public AudioClip LionAudioClip;	
    private AudioSource LionFightAudioSource;
    public AudioClip LionFightAudioClip;	
    private AudioSource LionJumpAudioSource;
    public AudioClip LionJumpAudioClip;	
	// Use this for initialization
	void Start () {
     if (LionAudioClip) {
	            LionAudioSource = GameConstants.CreateAudioSource(LionAudioClip, gameObject);
	        }
         if (LionFightAudioClip) {
	            LionFightAudioSource = GameConstants.CreateAudioSource(LionFightAudioClip, gameObject);
	        }
         if (LionJumpAudioClip) {
	            LionJumpAudioSource = GameConstants.CreateAudioSource(LionJumpAudioClip, gameObject);
	        }
        if (target == null) 
            target = GetComponent<Animation> ();
         LionAnimFunction();
	}
    void LionAnimFunction()
    {
        // A pick happens only when nothing is playing; if something is, no callback is scheduled
        // and the loop doesn't continue.
        if(!gameObject.animation.isPlaying){
            // The integer overload excludes the maximum, giving an index from 0 to Length-1.
            AnimNum= Random.Range(0, LionAnimationNames.Length);
            if(LionAnimationNames[AnimNum]=="Roar") {
		            LionAudioSource.Play();
	            }
             if(LionAnimationNames[AnimNum]=="Attack") {
		            LionFightAudioSource.Play();
	            }
              if(LionAnimationNames[AnimNum]=="jumpAttack") {
		            LionJumpAudioSource.Play();
	            }
            gameObject.animation.Play(LionAnimationNames[AnimNum]);
	        // The delay is the clip's length in seconds, so the next pick follows the clip's end.
	        Invoke("LionAnimFunctionEnd", target[LionAnimationNames[AnimNum]].length);
        }
        
    }
    void LionAnimFunctionEnd()
    {
		Debug.Log("lionVoice");
        gameObject.animation.Stop(LionAnimationNames[AnimNum]);
        LionAnimFunction();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
