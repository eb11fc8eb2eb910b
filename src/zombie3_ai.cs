/*
 * Controls a melee enemy that chases the object tagged Player at the speed field's rate, swings
 * when within 1 unit, and on death is replaced by a zombie_end prefab that can be thrown by
 * physics. my_end selects alive or dying, and go_attack counts down a swing in frames.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class zombie3_ai : MonoBehaviour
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
		// Gives a value from 1 to 3, or 4 only when Random.value is exactly 1.
		rotate_speed = (int)(1 + UnityEngine.Random.value * 3);
		player = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public virtual void Update()
	{
		if (my_end == 0)
		{
			// Distance is measured to the Rigidbody position. Anything at 1 unit or more, or a
			// swing already running, takes this branch, which moves the enemy only when go_attack
			// is 0.
			if ((Vector3.Distance(target.transform.position, GetComponent<Rigidbody>().position) >= 1) || go_attack != 0)
			{
				if (go_attack == 0)
				{
					GetComponent<Animation>().CrossFade("zombie3_beg2");
					anim_speed(2);
					GetComponent<Rigidbody>().AddForce(0, -100, 0);
                    GetComponent<Rigidbody>().velocity = transform.forward * speed;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 7 * UnityEngine.Time.deltaTime);
					transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
				}
			}
			else if (go_attack == 0)
			{
				GetComponent<Animation>().CrossFade("zombie3_udar2");
				anim_speed(1.5f);
				// A 25-frame swing at 1.5x animation speed; the damage check at 10 falls on its
				// 16th frame.
				go_attack = 25;
			}
			if (go_attack > 0)
			{
				if ((go_attack == 10) && (!(Vector3.Distance(target.transform.position, GetComponent<Rigidbody>().position) >= 1)))
				{
					// Subtracts 2 from game_gui's hp through late-bound property access on the
					// MainCamera-tagged object.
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
			// Unfreezing rotation and zeroing the animation speed act on this object just before
			// it is destroyed at the end of the frame.
			GetComponent<Rigidbody>().freezeRotation = false;
			anim_speed(0);
			destroy_time = destroy_time + 1;
			GameObject zombie_end2 = (GameObject)Instantiate(zombie_end, transform.position, transform.rotation);
			Physics.IgnoreCollision(zombie_end2.GetComponent<Collider>(), target.transform.root.GetComponent<Collider>());
			Destroy(gameObject);
			// Passes phis 1 on to the corpse's zombie_destr, which then applies its launch forces
			// once.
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
