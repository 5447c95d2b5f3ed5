/*
 * Each frame, turns myTransform gradually to face target's position.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateTowardTarget : MonoBehaviour
{
    public Transform myTransform;
    public Transform target;
    public int rotationSpeed;

    public virtual void Always()
    {
    }

    public virtual void Update()
    {
        // Each frame covers rotationSpeed times deltaTime of the remaining angle, clamped to 1;
        // speed 5 at 0.02s turns 10%, slowing near alignment.
        this.myTransform.rotation = Quaternion.Slerp(this.myTransform.rotation, Quaternion.LookRotation(this.target.position - this.myTransform.position), this.rotationSpeed * Time.deltaTime);
    }
}
