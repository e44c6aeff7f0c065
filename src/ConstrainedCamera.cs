/*
 * Each frame after Update, eases toward the target plus offset, with each axis clamped between min
 * and max.
 */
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
        Vector3 targetPosition = target.position + offset;
        targetPosition.x = Mathf.Clamp(targetPosition.x, min.x, max.x);
        targetPosition.y = Mathf.Clamp(targetPosition.y, min.y, max.y);
        targetPosition.z = Mathf.Clamp(targetPosition.z, min.z, max.z);
        // Lerp clamps its fraction to 1, so with smoothing 5 at 0.02 s per frame the camera closes
        // a tenth of the remaining gap each frame.
        transform.position = Vector3.Lerp(transform.position, targetPosition, smoothing * Time.deltaTime);
    }
}
