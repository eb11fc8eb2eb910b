/*
 * Drives an enemy that walks toward the object tagged Player and strikes it when it is close.
 * Update acts as a small state machine. While my_end is 0, the enemy either chases, turning on the
 * Y axis only, or runs a go_attack countdown that deals damage once. When hp is zero or below,
 * my_end becomes 1 and the enemy is replaced by a zombie_end instance. Start must run first,
 * because Update reads target and player.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class zombie_test : MonoBehaviour
{
    public float speed;

    public float jumpSpeed;

    public float gravity;

    public GameObject target;

    public int rotate_speed;

    public int move_speed;

    public int hp;

    public float sped;

    public float pauseTime;

    public float angleRot;

    public Transform mObject;

    public int go_attack;

    public Quaternion transform2;

    private float spedPrivate;

    private float nextTime;

    private Vector3 moveDirection;

    public int rot_end;

    public int my_end;

    public float grave;

    public int destroy_time;

    public GameObject gos;

    public GameObject zombie_end;

    public int phis;

    public GameObject player;

    public zombie_test()
    {
        speed = 6f;
        jumpSpeed = 8f;
        gravity = 20f;
        move_speed = 1;
        sped = 1f;
        pauseTime = 1.5f;
        angleRot = 90;
        moveDirection = Vector3.zero;
        rot_end = 90;
    }

    public virtual void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        // Random.value lies in 0 to 1 inclusive, so rotate_speed is 5 to 8, reaching 8 only when
        // the value is exactly 1, and speed ranges from 0.3 to 1.8.
        rotate_speed = 5 + (int) (UnityEngine.Random.value * 3);
        speed = 0.3f + UnityEngine.Random.value * 1.5f;
        player = GameObject.FindGameObjectWithTag("MainCamera");
    }

    public virtual void Update()
    {
        if (my_end == 0)
        {
            // Coming within one unit while idle starts a swing: go_attack is set to 50 and counts
            // down by one each frame, and chasing stays blocked until it returns to 0.
            if (!(Vector3.Distance(target.transform.position, this.rigidbody.position) >= 1) && go_attack == 0)
            {
                animation.CrossFade("zombie1udar1");
                anim_speed(0.5f);
                go_attack = 50;
            }
            else if (go_attack == 0)
            {
                animation.CrossFade("zombie1idet");
                anim_speed(1);
                this.rigidbody.AddForce(0, -100, 0);
                this.rigidbody.velocity = this.transform.forward*3;
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(target.transform.position - this.transform.position), rotate_speed*Time.deltaTime);
                // Only the yaw is kept, so the body stays upright even when the target sits higher
                // or lower.
                this.transform.rotation = Quaternion.Euler(0, this.transform.rotation.eulerAngles.y, 0);
            }

            if (go_attack > 0)
            {
                // Damage lands once, when the counter reaches 30 (the swing's 21st frame), and
                // only if the target is still within one unit; it subtracts 2 from the hp property
                // of the game_gui component on the camera object.
                if (go_attack == 30 && !(Vector3.Distance(target.transform.position, this.rigidbody.position) >= 1))
                    RuntimeServices.SetProperty(player.GetComponent("game_gui"), "hp", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(player.GetComponent("game_gui"), "hp"), 2));
                go_attack = go_attack - 1;
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(target.transform.position - this.transform.position), 10*Time.deltaTime);
                this.transform.rotation = Quaternion.Euler(0, this.transform.rotation.eulerAngles.y, 0);
            }

            if (hp <= 0)
                my_end = 1;
        }

        if (my_end == 1)
        {
            this.rigidbody.freezeRotation = false;
            anim_speed(0);
            destroy_time = destroy_time + 1;
            GameObject zombie_end2 = (GameObject) Instantiate(zombie_end, this.transform.position, this.transform.rotation);
            Physics.IgnoreCollision(zombie_end2.collider, target.transform.root.collider);
            // Destroy takes effect at the end of the frame, so the phis flag can still be passed
            // to the spawned remains below.
            Destroy(this.gameObject);
            if (phis == 1)
                RuntimeServices.SetProperty(zombie_end2.GetComponent("zombie_destr"), "phis", 1);
        }
    }

    public virtual void anim_speed(object my_speed)
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(animation);
        while (enumerator.MoveNext())
        {
            object e = enumerator.Current;
            AnimationState animationState = (AnimationState) RuntimeServices.Coerce(e, typeof (AnimationState));
            // my_speed is boxed, so callers can pass int or float values such as 0 or 1.
            animationState.speed = (float) RuntimeServices.UnboxSingle(my_speed);
            UnityRuntimeServices.Update(enumerator, animationState);
        }
    }

    public virtual void FixedUpdate()
    {
        this.rigidbody.AddForce(-this.transform.up*10);
    }

    public virtual void Main()
    {
    }
}
