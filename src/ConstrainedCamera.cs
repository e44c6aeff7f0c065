using UnityEngine;

public class ConstrainedCamera : MonoBehaviour
{
    public Transform target;

    public Vector3 offset;
    public Vector3 min;
    public Vector3 max;
    public float smoothing = 5;

    void LateUpdate()
    {
        Vector3 targetTransform = target.position + offset;
        targetTransform.x = Mathf.Clamp(targetTransform.x, min.x, max.x);
        targetTransform.y = Mathf.Clamp(targetTransform.y, min.y, max.y);
        targetTransform.z = Mathf.Clamp(targetTransform.z, min.z, max.z);
        // Each frame closes smoothing × deltaTime of the gap, for example 5 × 0.02 = 0.1. Lerp
        // caps t at 1, so a long frame snaps to the target.
        transform.position = Vector3.Lerp(transform.position, targetTransform, smoothing * Time.deltaTime);
    }
}
