/*
 * Locks the cursor on every Update, and Main unlocks it when Escape is pressed.
 */
using UnityEngine;

[System.Serializable]
public class cursor_stop : MonoBehaviour
{

    public void Update()
    {
        Screen.lockCursor = true;

    }
    public void Main()
    {
        if (Input.GetKeyDown("escape"))
            Screen.lockCursor = false;
    }
}
