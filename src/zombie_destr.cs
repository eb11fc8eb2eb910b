/*
 * Removes a corpse after 1000 Update frames and, when phis is 1, applies one backward and upward
 * shove.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class zombie_destr : MonoBehaviour
{
	public int phis;

	public int time;

	public virtual void Update()
	{
		time = time + 1;
		if (time == 1000)
		{
			Destroy(gameObject);
		}

	}

	public virtual void FixedUpdate()
	{
		if (phis == 1)
		{
			GetComponent<Rigidbody>().AddForce(-transform.forward * 7000);
			GetComponent<Rigidbody>().AddForce(transform.up * 5000);
			print("dd");
			// Resetting phis makes the shove happen only once.
			phis = 0;
		}

	}

	public virtual void Main()
	{
	}
}
