/*
 * Frees and shows the mouse cursor when its scene starts, for menu screens.
 */
using UnityEngine;

public class CursorUnlock : MonoBehaviour
{ 
    // Use this for initialization
    void Start()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
