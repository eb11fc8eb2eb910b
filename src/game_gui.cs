/*
 * Shows the player's health and the ammo of both weapons as stacks of segments, and reloads
 * "NewScene" once hp reaches zero. Ammo is read on each OnGUI call through dynamic access to the
 * "MessileLauncher" component on the object tagged "launcher", which Start finds. So that object
 * and its rocket_ammo and plazm_ammo members must exist before the first OnGUI call. A drop in hp
 * between OnGUI calls shows red side overlays for a short while.
 */
using UnityEngine;

[System.Serializable]
public class game_gui : MonoBehaviour
{
    public Texture2D panel_down;
    public Texture2D panel_rocket;
    public Texture2D panel_up;
    public Texture2D panel_hp;
    public Texture2D panel_plazm;
    public Texture2D left_pain;
    public Texture2D right_pain;
    public GameObject cam;
    public int hp;
    public int draw_pain;
    public int undo_hp;

    /// <summary>
    /// The constructor sets both fields to 100, so the pain check does not fire on the first OnGUI
    /// call.
    /// </summary>
    public game_gui()
    {
        hp = 100;
        undo_hp = hp;
    }

    public void Start()
    {
        cam = GameObject.FindGameObjectWithTag("launcher");
    }

    public void Update()
    {
        if (hp <= 0)
            Application.LoadLevel("NewScene");
    }

    public void OnGUI()
    {
        // Negative ammo is written back as 0 on the launcher itself, not just for drawing.
        if (((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo < 0)
            ((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo = 0;
        if (((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo < 0)
            ((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo = 0;
        var rocket_ammo = ((dynamic)cam.GetComponent("MessileLauncher")).rocket_ammo;
        var plazm_ammo = ((dynamic)cam.GetComponent("MessileLauncher")).plazm_ammo;
        GUI.Label(new Rect(0, Screen.height - 160, 80, 252), panel_down);
        // The segment count is the ceiling of ammo/4.3, each segment 7 px higher: 100 ammo gives i
        // < 23.26, so 24 segments.
        for (int i = 0; i < rocket_ammo / 4.3f; i++)
            GUI.Label(new Rect(0, Screen.height - i * 7, 40, 290), panel_rocket);
        for (int i = 0; i < plazm_ammo / 4.3f; i++)
            GUI.Label(new Rect(37, Screen.height - i * 7, 40, 290), panel_plazm);
        GUI.Label(new Rect(0, Screen.height - 160, 80, 252), panel_up);

        if (hp < 0)
            hp = 0;
        int x = Screen.width - 30;
        GUI.Label(new Rect(x - 10, Screen.height - 160, 80, 252), panel_down);
        for (int i = 0; i < hp / 4.3f; i++)
            GUI.Label(new Rect(x - 8, Screen.height - i * 7, 40, 290), panel_hp);
        GUI.Label(new Rect(x - 10, Screen.height - 160, 80, 252), panel_up);
        // undo_hp holds hp from the previous OnGUI call; any drop restarts a countdown of 10
        // calls. OnGUI can run several times a frame, so this counts calls, not frames.
        if (hp < undo_hp)
            draw_pain = 10;
        if (draw_pain > 0)
        {
            draw_pain--;
            GUI.Label(new Rect(0, 0, 500, 1500), left_pain);
            GUI.Label(new Rect(Screen.width - 200, 0, 500, 1500), right_pain);
        }
        // This must stay last so the next call compares against this call's hp.
        undo_hp = hp;
    }
}
