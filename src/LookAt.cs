/*
 * The player's Transform is found by tag at Start and followed each frame.
 */
using UnityEngine;

/// <summary>
/// Makes an object always face a target.
/// </summary>
public class LookAt : MonoBehaviour
{
    public Transform Target;

    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update()
    {
        // Uses its own height for the target point, so the object turns only around the vertical
        // axis.
        Vector3 targetPosition = new Vector3(Target.position.x,
                                        this.transform.position.y,
                                        Target.position.z);
        this.transform.LookAt(targetPosition);
    }
}
