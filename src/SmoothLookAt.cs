/*
 * Rotates this object after each frame's updates to face the target, either easing toward it at a
 * damping-scaled rate or turning straight to it; at start, any attached rigidbody has its rotation
 * frozen.
 */
using System;
using UnityEngine;


[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping;
    public bool smooth;

    public SmoothLookAt() : base()
    {
        this.damping = 3f;
        this.smooth = true;
    }

    public virtual void LateUpdate()
    {
        if (this.target)
            if (this.smooth)
            {
                var rotation = Quaternion.LookRotation(this.target.position - this.transform.position);
                // The blend fraction is deltaTime times damping, e.g. 0.016 × 3 = 0.048, so each
                // frame closes about 5% of the remaining angle; Slerp clamps fractions above 1,
                // which snaps.
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * this.damping);
            }
            else
            {
                this.transform.LookAt(this.target);
            }
    }

    public virtual void Start()
    {
        if (this.rigidbody)
            this.rigidbody.freezeRotation = true;
    }
}
