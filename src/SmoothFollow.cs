/*
 * Moves the camera each LateUpdate to trail the object tagged CameraPivot. Height and yaw ease
 * toward the target's values while the camera stays a fixed distance behind it. Start looks for
 * the pivot once after one second, but LateUpdate looks it up again every frame. It does nothing
 * while no such object exists.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    private float wantedRotationAngle;
    private float wantedHeight;
    private float currentRotationAngle;
    private float currentHeight;
    private Quaternion currentRotation;

    /// <summary>
    /// These defaults apply until the serialized inspector values are loaded over them.
    /// </summary>
    public SmoothFollow()
    {
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
        wantedRotationAngle = 3f;
        wantedHeight = 3f;
        currentRotationAngle = 3f;
        currentHeight = 3f;
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        Invoke("changeTarget", 1f);
    }

    public virtual void changeTarget()
    {
        if (GameObject.FindGameObjectWithTag("CameraPivot"))
        {
            target = GameObject.FindGameObjectWithTag("CameraPivot").transform;
        }
    }

    /// <summary>
    /// LateUpdate runs after all Update calls, so the camera uses the pivot's final pose for this
    /// frame.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (GameObject.FindGameObjectWithTag("CameraPivot"))
        {
            target = GameObject.FindGameObjectWithTag("CameraPivot").transform;
            wantedRotationAngle = target.eulerAngles.y;
            wantedHeight = target.position.y + height;
            currentRotationAngle = transform.eulerAngles.y;
            currentHeight = transform.position.y;
            // The damping times deltaTime is the fraction of the remaining gap closed this frame.
            // With rotationDamping 3 at 0.02 s per frame, that is 6%, and heightDamping 2 gives
            // 4%.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
            currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
            transform.position = target.position;
            // If the target is at the origin with yaw 90, forward rotates to +x, so the camera
            // sits at (-10, 0, 0) before its height is applied.
            transform.position = transform.position-currentRotation * Vector3.forward*distance;
            var  position=transform.position;
            // Only y is damped; x and z snap to the behind-target position every frame.
            position.y=currentHeight;
            transform.position=position;
            transform.LookAt(target);
        }
    }
}
