/*
 * Draws the assigned texture centred on screen through the immediate-mode GUI on every OnGUI call.
 */
using UnityEngine;

[System.Serializable]
public class crosshair : MonoBehaviour {
    public Texture2D crosshairTexture;
    public Rect position;

    public void Start () {
        // Start computes the rectangle only once, with integer centring: an 800-pixel screen and a
        // 32-pixel texture give x = 384.
        position = new Rect(((Screen.width - crosshairTexture.width)/2), ((Screen.height - crosshairTexture.height)/2), crosshairTexture.width, crosshairTexture.height);
    }

    public void OnGUI () {
        GUI.DrawTexture(position, crosshairTexture);
    }
}
