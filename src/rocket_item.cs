/*
 * Holds a cam reference but has no behaviour; Update is empty.
 */
using UnityEngine;

[System.Serializable]
public class rocket_item : MonoBehaviour
{
    public GameObject cam;
    public void Update()
    {
    }
}
