/*
 * Plays the "rukiGun2shot" clip once each time another script sets go_anim to 1. Resetting the
 * flag means one request gives one play.
 */
using UnityEngine;

[System.Serializable]
public class weapon2_anim : MonoBehaviour {
    public int go_anim;
    public int rel;
    public int speed_down;
    // Use this for initialization
    public void Start () {
	}
	public void Update () {
    if (go_anim ==1)
        {
            animation.Play("rukiGun2shot");
            go_anim = 0;
        
        }
    // Once set above 0 from outside, rel counts up each frame and wraps to 0 at 20: from 1 that
    // takes 19 Updates.
    if (rel>0)
            rel++;
    if (rel ==20)
        rel = 0;
   
	}
    /// <summary>
    /// This sets one speed on all animation states, so it affects every clip, not only the shot.
    /// </summary>
    public void anim_speed(object my_speed){
        foreach (AnimationState state in animation){
            state.speed = System.Convert.ToSingle(my_speed);
        }
    }
}
