/*
 * Locks and hides the mouse cursor when its scene starts.
 */
using UnityEngine;

public class CursorLock : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
	
	// Update is called once per frame
	void Update () {

	}
}
