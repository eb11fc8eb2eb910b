/*
 * Only anim_speed does anything: it sets the playback speed of every state on the attached
 * Animation. The other handlers are empty.
 */
using UnityEngine;

[System.Serializable]
public class gg_anim : MonoBehaviour
{
    // Use this for initialization
    public void Start()
    {
    }
    public void Update()
    {
    }
    public void anim_speed(object my_speed)
    {
        foreach (AnimationState state in animation)
        {
            // Convert.ToSingle accepts any convertible number, so an int 2 becomes 2f.
            state.speed = System.Convert.ToSingle(my_speed);
        }
    }
    public void OnCollisionEnter(Collision collision)
    {
    }
}
