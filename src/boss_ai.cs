/*
 * Controls a boss enemy that walks toward the object tagged Player, swings when within 10 units,
 * draws its health bar, and on death spawns zombie_end and sets fields on the objects named
 * launcher and room4_controller. Update works off my_end (0 alive, 1 dying) and go_attack, a frame
 * countdown for the swing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class boss_ai : MonoBehaviour
{
	public Texture2D boss_hp_down;

	public Texture2D boss_hp_up;

	public Texture2D boss_hp;

	public float speed = 2;

	public float jumpSpeed = 8.0f;

	public float gravity = 20.0f;

	public GameObject target;

	public int rotate_speed;

	public int move_speed = 1;

	public int hp = 10000;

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
		rotate_speed = (int)(1 + UnityEngine.Random.value * 3);
		player = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public virtual void Update()
	{
		if (my_end == 0)
		{
			// The first branch covers both chasing at 10 units or farther and a swing already in
			// progress; only a close target with no swing running starts a new attack.
			if ((Vector3.Distance(target.transform.position, GetComponent<Rigidbody>().position) >= 10) || go_attack != 0)
			{
				if (go_attack == 0)
				{
					GetComponent<Animation>().CrossFade("bigzm_idet");
					anim_speed(0.8f);
					GetComponent<Rigidbody>().AddForce(0, -500, 0);
                    GetComponent<Rigidbody>().velocity = transform.forward * speed;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 7 * UnityEngine.Time.deltaTime);
					transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
				}
			}
			else if (go_attack == 0)
			{
				GetComponent<Animation>().CrossFade("bigzm_udar");
				anim_speed(1);
				// The countdown is decremented in this same frame, so the check for 10 comes on
				// the 16th frame of the swing (25 becomes 24, 23, and so on down to 10).
				go_attack = 25;
			}
			if (go_attack > 0)
			{
				if ((go_attack == 10) && (!(Vector3.Distance(target.transform.position, GetComponent<Rigidbody>().position) >= 10)))
				{
					// Damage of 10 lands once per swing, through late-bound access to game_gui's
					// hp, and only if the target is still within 10 units at that moment.
					RuntimeServices.SetProperty(player.GetComponent("game_gui"), "hp", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(player.GetComponent("game_gui"), "hp"), 10));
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
		// This block runs in the same frame that hp was found non-positive. Destroy takes effect
		// at the end of the frame, so the lines after it still run.
		if (my_end == 1)
		{
			GetComponent<Rigidbody>().freezeRotation = false;
			anim_speed(0);
			destroy_time = destroy_time + 1;
			Instantiate(zombie_end, transform.position, transform.rotation);
			Destroy(gameObject);
			RuntimeServices.SetProperty(GameObject.Find("launcher").GetComponent("MessileLauncher"), "unlim", 1);
			RuntimeServices.SetProperty(GameObject.Find("room4_controller").GetComponent("room4_controller1"), "lim", 10);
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

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(Screen.width / 2 - 125, -25, 200, 120), boss_hp_down);
		// Draws one segment per full 400 hp, spaced 7 pixels apart, using integer division: 10000
		// hp draws 25 segments and 399 hp draws none.
		for (int i = 0; i < hp / 400; i++)
		{
			GUI.Label(new Rect(Screen.width / 2 - 125 + i * 7, -35, 20, 120), boss_hp);
		}
		GUI.Label(new Rect(Screen.width / 2 - 125, -70, 200, 120), boss_hp_up);
	}

	public virtual void Main()
	{
	}
}
