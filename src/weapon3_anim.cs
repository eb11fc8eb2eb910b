/*
 * Removes the object named "temple" when it starts. After that, each go_anim request plays
 * "rukiGun3shot" at double speed and clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class weapon3_anim : MonoBehaviour {
    public int go_anim;
    public int rel;
    public int speed_down;
    // Use this for initialization
    public void Start () {
        Destroy(GameObject.Find("temple"));
	}
	public void Update () {
    if (go_anim ==1)
        {
            // The speed is set before Play and nothing here resets it, so every clip keeps running
            // at 2 afterwards.
            anim_speed(2);
            animation.Play("rukiGun3shot");
            go_anim = 0;
        
        }
        // This uses the same rel counter as the other weapons: once positive, it wraps to 0 at 20.
        if (rel>0)
            rel++;
        if (rel ==20)
            rel = 0;
    
	}
    public void anim_speed(object my_speed){
        foreach (AnimationState state in animation){
            state.speed = System.Convert.ToSingle(my_speed);
        }
    }
}
