/*
 * Rocket projectile with the same sound and smoke behaviour as the laser, but heavier damage. It
 * deals 200 to the three zombie types and 100 to "boss". For zombies it also sets phis to 1 on
 * their AI component and keeps their rigidbody in qw. On each collision it destroys itself. The
 * one_exp counter limits the explosion to the first collision this object reports.
 */
using UnityEngine;

[System.Serializable]
public class projectile : MonoBehaviour
{
    public GameObject explosion;
    public GameObject smoke;
    public int rel;
    public GameObject cam;
    public Vector3 dir;
    public int destr;
    public int phis;
    public Rigidbody qw;
    public int one_exp;
    public GameObject sound;
    // Use this for initialization
    public void Start () {
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        Instantiate(sound ,transform.position, transform.rotation);
    }

    public void Update()
    {
        // This works like the laser: smoke spawns every third Update.
        rel++;
        if (rel == 3)
        {
            rel = 0;
            Instantiate(smoke ,transform.position, transform.rotation);
        }

    }
    public void OnCollisionEnter(Collision collision)
    {
        destr++;
        ContactPoint contact = collision.contacts[0];
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        rigidbody.velocity = dir;
        // Destroy is deferred to the end of the frame, so more collisions can arrive first. Only
        // the call that brings one_exp to 1 spawns an explosion.
        one_exp = one_exp + 1;
        if (one_exp == 1)
            Instantiate(explosion, contact.point, rot);
        if (collision.gameObject.name == "rocket_item1")
            print("dfdfdfdfd");
        if (collision.gameObject.name == "zombie1")
        {
            dynamic com = collision.gameObject.GetComponent("zombie_test");
            com.hp = com.hp - 200;
            // This marks the zombie's AI component with phis = 1 and records the hit on this
            // projectile as well.
            com.phis = 1;
            phis = 1;
            qw = collision.rigidbody;
        }
        if (collision.gameObject.name == "zombie2")
        {
            dynamic com = collision.gameObject.GetComponent("zombie2_ai");
            com.hp = com.hp - 200;
            com.phis = 1;
            phis = 1;
            qw = collision.rigidbody;
        }
        if (collision.gameObject.name == "zombie3")
        {
            dynamic com = collision.gameObject.GetComponent("zombie3_ai");
            com.hp = com.hp - 200;
            com.phis = 1;
            phis = 1;
            qw = collision.rigidbody;
        }
        if (collision.gameObject.name == "boss")
        {
            dynamic com = collision.gameObject.GetComponent("boss_ai");
            // The boss takes half the zombie damage and gets no phis flag.
            com.hp = com.hp - 100;
        }
        Destroy(gameObject);
    }
    public void FixedUpdate()
    {
        // Each physics step that runs while the object still exists clears this object's own flag
        // back to 0.
        if (phis == 1)
            phis = 0;
    }
}
