/*
 * Collision handler for the player's body. Start finds the object tagged "launcher", so collisions
 * rely on Start having run. Touching an ammo pickup adds 30 ammo to the launcher's MessileLauncher
 * component, capped at 100, plays a sound and removes the pickup. Touching one of three named
 * floor triggers closes a wall by setting its open field to 0. It also enables that room's
 * controller component and removes the trigger, so each trigger fires once.
 */
using UnityEngine;

[System.Serializable]
public class tvar : MonoBehaviour
{
    public GameObject cam;
    public GameObject sound;
    public void Start()
    {
        cam = GameObject.FindGameObjectWithTag("launcher");
    }
    public void Update()
    {
    }

    public void OnCollisionEnter(Collision collision)
    {
        // A pickup is taken only while ammo is below 100; at full ammo the item stays in the
        // scene.
        if (collision.gameObject.name == "rocket_item1" && ((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo < 100)
        {
            Instantiate(sound ,transform.position, transform.rotation);
            Destroy(collision.gameObject);
            ((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo = ((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo + 30;
            // A top-up can overshoot, and this clamps it: 85 + 30 = 115 becomes 100.
            if (((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo > 100)
                ((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo = 100;
        }
        // Plasma pickups follow the same rules on plazm_ammo.
        if (collision.gameObject.name == "plazm_item1" && ((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo < 100)
        {
            Instantiate(sound ,transform.position, transform.rotation);
            Destroy(collision.gameObject);
            ((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo = ((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo + 30;
            if (((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo > 100)
                ((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo = 100;
        }
        // Each trigger pairs a wall with a controller: wall2 with room2_controller, wall3 with
        // room3_controller, and wall5 with room4_controller.
        if (collision.gameObject.name == "wall2_closer")
        {
            print("наступил");
            var my_wall = GameObject.Find("wall2");
            ((dynamic)my_wall.GetComponent("wall")).open = 0;
            ((dynamic)GameObject.Find("room2_controller").GetComponent("room2_controller1")).enabled = true;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name == "wall3_closer")
        {
            print("наступил");
            var my_wall = GameObject.Find("wall3");
            ((dynamic)my_wall.GetComponent("wall")).open = 0;
            ((dynamic)GameObject.Find("room3_controller").GetComponent("room3_controller1")).enabled = true;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name == "arena_closed")
        {
            print("наступил");
            var my_wall = GameObject.Find("wall5");
            ((dynamic)my_wall.GetComponent("wall")).open = 0;
            ((dynamic)GameObject.Find("room4_controller").GetComponent("room4_controller1")).enabled = true;
            Destroy(collision.gameObject);
        }
    }
}
