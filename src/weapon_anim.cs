/*
 * A shot request crossfades to "rukiGun1shot1" at triple speed and restarts a frame counter.
 * Twenty Updates later the weapon crossfades to "rukiGun1shot2" at normal speed.
 */
using UnityEngine;

[System.Serializable]
public class weapon_anim : MonoBehaviour {
    public int go_anim;
    public int rel;
    public int speed_down;
    // Use this for initialization
    public void Start () {
	}
	public void Update () {
    if (go_anim ==1)
        {
            anim_speed(3);
            animation.CrossFade("rukiGun1shot1");
            go_anim = 0;
            speed_down = 0;
        }
        else{
            
            // The counter keeps rising past 20, so the switch happens exactly once per shot. A
            // shot at count 0 triggers it on the 20th following Update.
            speed_down = speed_down + 1;
            if (speed_down ==20)
            {
                            
                animation.CrossFade("rukiGun1shot2");
                anim_speed(1);           
            
            }       
        }
   
	}
    public void anim_speed(object my_speed){
        foreach (AnimationState state in animation){
            state.speed = System.Convert.ToSingle(my_speed);
        }
    }
}
