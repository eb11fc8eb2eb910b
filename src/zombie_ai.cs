/*
 * Zombie driven by a CharacterController. It turns toward the object tagged "Player", walks
 * forward, and strikes when within 0.9 units. The my_end field picks the phase: 0 is alive, and 1
 * is the death sequence that starts once hp drops below 0. In death the zombie tips over, sinks
 * under a growing pull and is destroyed after 100 frames. Start picks a random turn rate and walk
 * speed for each zombie.
 */
using UnityEngine;

[System.Serializable]
public class zombie_ai : MonoBehaviour
{
    public float speed = 6;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    public GameObject target;
    public int rotate_speed ;
    public int move_speed = 1;
    public int hp;
    public float sped = 1f;
    public float pauseTime = 1.5f;
    public float angleRot = 90;
    public Transform mObject;
    public int go_attack;
    public Quaternion transform2;
    float spedPrivate;
    float nextTime;
    Vector3 moveDirection = Vector3.zero;
    public int rot_end = 90;
    public int my_end;
    public float grave;
    public int destroy_time;
    // Use this for initialization
    public void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        // The int cast truncates, so rotate_speed is 1 to 3 and reaches 4 only if Random.value is
        // exactly 1; for example, 0.5 gives 2.5, then 2. speed ends up between 0.3 and 1.8.
        rotate_speed = (int)(1 + (Random.value * 3));
        speed = 0.3f + (Random.value * 1.5f);
    }
    public void Update()
    {
        // The CharacterController is fetched every frame and must be present on the object.
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
        
        if (my_end == 0)
        {
            if (controller.isGrounded)
            {
                transform.Rotate(0, 0, 0);
                // It turns toward the target by rotate_speed × deltaTime per frame. The next line
                // keeps only the yaw, so the zombie stays upright when the target is above or
                // below it.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotate_speed * Time.deltaTime);
                transform.rotation = Quaternion.Euler( 0, transform.rotation.eulerAngles.y, 0);
                transform.Rotate(0, 0, 0);
                // While grounded, it moves forward only when no strike is counting down, in local
                // z, converted to world space below.
                if (go_attack == 0)
                    moveDirection = new Vector3(0, 0, speed);
                else
                    moveDirection = new Vector3(0, 0, 0);
                moveDirection = transform.TransformDirection(moveDirection);
            }
            // Within 0.9 units and idle, it plays the strike at half speed and blocks new strikes
            // and walk animation for 50 frames.
            if ((Vector3.Distance(target.transform.position, transform.position) < 0.9f) && (go_attack == 0))
            {
                animation.CrossFade("zombie1udar1");
                anim_speed(0.5f);
                go_attack = 50;
            }
            else if (go_attack == 0)
            {
                animation.CrossFade("zombie1idet");
                anim_speed(1);
            }
            if (go_attack > 0)
                go_attack = go_attack - 1;
            // When grounded, moveDirection is rebuilt each frame. In the air, y keeps falling by
            // at least 10 per frame.
            moveDirection.y = moveDirection.y - (10 + gravity * Time.deltaTime);
            controller.Move(moveDirection * Time.deltaTime);

            // The test is strictly below 0, so hp exactly 0 keeps the zombie alive. Death freezes
            // its animations and shrinks the controller to 0.3 high, centred at y 0.
            if (hp < 0)
            {
                my_end = 1;
                anim_speed(0);
                controller.height = 0.3f;
                var center = controller.center;
                center.y = 0;
                controller.center = center;
                
            }
        }
        // This is checked right after the alive block, so the death sequence begins in the same
        // frame hp drops.
        if (my_end == 1)
        {
            if (rot_end == 90 )
            {
                moveDirection.y = jumpSpeed;
                moveDirection.y = moveDirection.y - 3;
            }
            // 3 degrees a frame for 30 frames tips the body 90 degrees about its local x axis.
            if (rot_end > 0)
            {
                rot_end = rot_end - 3;
                transform.Rotate(-3f, 0, 0);            
            }
            if (!controller.isGrounded)
                moveDirection = new Vector3(0, 14, 0) ;
            else moveDirection = new Vector3(0, 0, 0);
            // The pull grows by 0.3 a frame and is subtracted after converting to world space:
            // after 30 frames it is 9.
            grave = grave + 0.3f;
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection.y = moveDirection.y - grave;
            controller.Move(moveDirection * Time.deltaTime);
            // The count is in frames, so how long the body lingers depends on frame rate.
            destroy_time = destroy_time + 1;
            if (destroy_time==100)
                Destroy(gameObject);
        }
    }
    /// <summary>
    /// This is the same speed helper as the weapons: it sets one speed on every animation state.
    /// </summary>
    public void anim_speed(object my_speed)
    {
        foreach (AnimationState state in animation)
        {
            state.speed = System.Convert.ToSingle(my_speed);
        }
    }
}
