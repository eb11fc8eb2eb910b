/*
 * Controls a fast melee enemy that runs at the object tagged Player, swings when within 1 unit,
 * and on death leaves a zombie_end prefab that can be launched by physics. Update's state machine
 * uses my_end (0 alive, 1 dying) and the go_attack frame countdown. FixedUpdate adds a constant
 * force along the negative local up axis.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class zombie2_ai : MonoBehaviour
{
	public float speed = 8;

	public float jumpSpeed = 8.0f;

	public float gravity = 20.0f;

	public GameObject target;

	public int rotate_speed;

	public int move_speed = 1;

	public int hp = 100;

	public float sped = 1.0f;

	public float pauseTime = 1.5f;

	public float angleRot = 90f;

	public Transform mObject;

	public int go_attack;

	public Quaternion transform2;

	private float spedPrivate;

	private float nextTime;

	private Vector3 moveDirection = Vector3.zero;

	public int rot_end = 90;

	public int my_end;

	public float grave;

	public int destroy_time;

	public GameObject gos;

	public GameObject zombie_end;

	public int phis;

	public GameObject player;

	public virtual void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		player = GameObject.FindGameObjectWithTag("MainCamera");
		// Picks a random turn rate from 7 up to 10, with 10 only when Random.value returns exactly
		// 1. The chase Slerp uses this rate.
		rotate_speed = (int)(7 + UnityEngine.Random.value * 3);
	}

	public virtual void Update()
	{
		if (my_end == 0)
		{
			if ((Vector3.Distance(target.transform.position, GetComponent<Rigidbody>().position) >= 1) || go_attack != 0)
			{
				if (go_attack == 0)
				{
					GetComponent<Animation>().CrossFade("zombie2_beg");
					anim_speed(2);
					GetComponent<Rigidbody>().AddForce(0, -100, 0);
                    // Velocity is set directly on every chasing frame, replacing what forces built
                    // up, and follows the current facing.
                    GetComponent<Rigidbody>().velocity = transform.forward * 7;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotate_speed * UnityEngine.Time.deltaTime);
					transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
				}
			}
			else if (go_attack == 0)
			{
				GetComponent<Animation>().CrossFade("zombie2_udar3");
				anim_speed(1);
				// A 50-frame swing. The countdown is decremented in this same frame, so damage is
				// checked on the swing's 41st frame, and chasing resumes after it reaches 0.
				go_attack = 50;
			}
			if (go_attack > 0)
			{
				// Deals 2 hp once per swing, but only if the target is still within 1 unit at that
				// moment.
				if ((go_attack == 10) && (!(Vector3.Distance(target.transform.position, GetComponent<Rigidbody>().position) >= 1)))
				{
					RuntimeServices.SetProperty(player.GetComponent("game_gui"), "hp", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(player.GetComponent("game_gui"), "hp"), 2));
				}
				go_attack = go_attack - 1;
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 10 * UnityEngine.Time.deltaTime);
				transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
			}
			if (hp <= 0)
			{
				my_end = 1;
			}

		}
		if (my_end == 1)
		{
			GetComponent<Rigidbody>().freezeRotation = false;
			anim_speed(0);
			destroy_time = destroy_time + 1;
			GameObject zombie_end2 = (GameObject)Instantiate(zombie_end, transform.position, transform.rotation);
			// Keeps the corpse from colliding with the player's root collider.
			Physics.IgnoreCollision(zombie_end2.GetComponent<Collider>(), target.transform.root.GetComponent<Collider>());
			Destroy(gameObject);
			// When phis is 1, the corpse's zombie_destr also gets phis 1, so its next FixedUpdate
			// throws it back and up. Destroy is deferred to the end of the frame, so this line
			// still runs.
			if (phis == 1)
			{
				zombie_end2.GetComponent<zombie_destr>().phis = 1;
			}

		}

	}

	public virtual void anim_speed(object my_speed)
	{
		foreach (AnimationState state in GetComponent<Animation>())
		{

			state.speed = RuntimeServices.UnboxSingle(my_speed);
        }
        
    }


    public virtual void FixedUpdate()
	{
		GetComponent<Rigidbody>().AddForce(-transform.up * 10);
	}

	public virtual void Main()
	{
	}
}
