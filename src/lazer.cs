/*
 * Laser shot that plays its sound on Start and leaves smoke every third Update. On the first
 * collision it spawns an explosion aligned to the hit surface and takes hp from the enemy it
 * struck, then destroys itself. Damage goes through dynamic access to an AI component chosen by
 * the exact GameObject name: 50 for the three zombie names and 40 for "boss". Other objects take
 * no damage.
 */
using UnityEngine;

[System.Serializable]
public class lazer : MonoBehaviour
{
    public GameObject explosion;
    public GameObject smoke;
    public int rel;
    public GameObject cam;
    public Vector3 dir;
    public int destr;
    public GameObject sound;
    // Use this for initialization
    public void Start () {
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        Instantiate(sound ,transform.position, transform.rotation);

    }

    public void Update()
    {
        // rel goes 1, 2, 3 and resets at 3, so smoke spawns on every third frame.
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
        // The rotation turns the explosion's up axis onto the contact normal so it faces away from
        // the surface.
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        rigidbody.velocity = dir;
        Instantiate(explosion, contact.point, rot);
        if (collision.gameObject.name == "zombie1")
        {
            dynamic com = collision.gameObject.GetComponent("zombie_test");
            com.hp = com.hp - 50;
        }
        if (collision.gameObject.name == "zombie2")
        {
            dynamic com = collision.gameObject.GetComponent("zombie2_ai");
            com.hp = com.hp - 50;
        }
        if (collision.gameObject.name == "zombie3")
        {
            dynamic com = collision.gameObject.GetComponent("zombie3_ai");
            com.hp = com.hp - 50;
        }
        if (collision.gameObject.name == "boss")
        {
            dynamic com = collision.gameObject.GetComponent("boss_ai");
            com.hp = com.hp - 40;
        }
        // The shot is destroyed on every collision, damaging or not.
        Destroy(gameObject);
    }
}
