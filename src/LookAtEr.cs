/*
 * Turns this object to face target each frame in LateUpdate, which runs after the Update movement.
 */
using UnityEngine;

public class LookAtEr : MonoBehaviour
{
    public Transform target;

    void Start()
    {
    }

    void LateUpdate()
    { 
        this.transform.LookAt(target);
    }
}
