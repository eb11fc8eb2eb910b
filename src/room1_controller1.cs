/*
 * Spawns room 1's enemies from three prefabs at random marker points on a repeating 300-frame
 * cycle until each type reaches its quota. It then waits until no object tagged zombie1, zombie2
 * or zombie3 remains, opens wall2 and removes itself. Clones are named and tagged by type so the
 * final count can find them.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class room1_controller1 : MonoBehaviour
{
	private int rel;

	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject enemy3;

	public GameObject[] all_enemy1;

	public GameObject[] all_enemy2;

	public GameObject[] all_enemy3;

	public GameObject cur_enemy1;

	public GameObject cur_enemy2;

	public GameObject cur_enemy3;

	public int need_enemy1 = 10;

	public int need_enemy2;

	public int need_enemy3;

	public int now_enemy1;

	public int now_enemy2;

	public int now_enemy3;

	private Vector3 my_pos;

	public virtual void Update()
	{
		// Frame counter for the cycle: type 1 may spawn at frame 80, type 2 at 200 and type 3 at
		// 300, so at most one of each spawns per cycle.
		rel = rel + 1;
		if ((rel == 80) && (now_enemy1 < need_enemy1))
		{
			GameObject enemy_clone = (GameObject)Instantiate(enemy1, random_pos(), transform.rotation);
			enemy_clone.name = "zombie1";
			enemy_clone.tag = "zombie1";
			now_enemy1 = now_enemy1 + 1;
		}
		if ((rel == 200) && (now_enemy2 < need_enemy2))
		{
			GameObject enemy_clone2 = (GameObject)Instantiate(enemy2, random_pos(), transform.rotation);
			enemy_clone2.name = "zombie2";
			enemy_clone2.tag = "zombie2";
			now_enemy2 = now_enemy2 + 1;
		}
		if ((rel == 300) && (now_enemy3 < need_enemy3))
		{
			GameObject enemy_clone3 = (GameObject)Instantiate(enemy3, random_pos(), transform.rotation);
			enemy_clone3.name = "zombie3";
			enemy_clone3.tag = "zombie3";
			now_enemy3 = now_enemy3 + 1;
		}
		if (rel == 300)
		{
			rel = 0;
		}
		// Once all quotas are met, this counts every tagged object in the scene each frame, not
		// only those this controller spawned.
		if ((need_enemy1 == now_enemy1) && (need_enemy2 == now_enemy2) && (need_enemy3 == now_enemy3))
		{
			int alive = 0;
			all_enemy1 = GameObject.FindGameObjectsWithTag("zombie1");
			foreach (GameObject enemy in all_enemy1)
			{
				alive = alive + 1;
			}
			all_enemy2 = GameObject.FindGameObjectsWithTag("zombie2");
			foreach (GameObject enemy in all_enemy2)
			{
				alive = alive + 1;
			}
			all_enemy3 = GameObject.FindGameObjectsWithTag("zombie3");
			foreach (GameObject enemy in all_enemy3)
			{
				alive = alive + 1;
			}
			if (alive == 0)
			{
				print("ALL_KILLED");
				// Sets the wall component's open field through late-bound access before this
				// controller is destroyed.
				RuntimeServices.SetProperty(GameObject.Find("wall2").GetComponent("wall"), "open", 1);
				Destroy(gameObject);
			}

		}

	}

	public virtual Vector3 random_pos()
	{
		// Ceil of a 0..1 value maps to 1 through 4; for example, 0.3 gives 1.2, then 2, which
		// picks room1_point2. Only a value of exactly 0 falls through to Vector3.zero.
		float rand = Mathf.Ceil(UnityEngine.Random.value * 4);
		GameObject point1 = GameObject.Find("room1_point1");
		GameObject point2 = GameObject.Find("room1_point2");
		GameObject point3 = GameObject.Find("room1_point3");
		GameObject point4 = GameObject.Find("room1_point4");
		if (rand == 1)
		{
			return point1.transform.position;
		}
		if (rand == 2)
		{
			return point2.transform.position;
		}
		if (rand == 3)
		{
			return point3.transform.position;
		}
		if (rand == 4)
		{
			return point4.transform.position;
		}
		return Vector3.zero;
	}

	public virtual void Main()
	{
	}
}
