/*
 * Moves a camera toward a goal point driven by input axes while it slowly turns to face a target,
 * and zooms with the scroll wheel within minFov and maxFov. Start and OnEnable reset the goal to
 * the current position. OnDisable restores the field of view saved at Start.
 */
using UnityEngine;

[System.Serializable]
public class CamSmoothLookAt : MonoBehaviour {
	
	public Transform target;
	public float damping = 6;
	public float minFov = 10;
	public float maxFov = 60;
	public float fovSensitivity = 20;
	public float fovDamping = 4;
	public float moveSpeed = 2;
	public float moveDamping = 5;
	
	/// <summary>
	/// Goal position built up from axis input; the transform lerps toward it each frame.
	/// </summary>
	private Vector3 m_Pos;
	private float m_fov;
	private float m_savedFov ;
	private Camera m_Camera;

	public virtual void Start () {
		m_Pos = transform.position;
		m_Camera = GetComponent<Camera>();
		if (m_Camera) {
			m_fov = m_Camera.fieldOfView;
			m_savedFov = m_Camera.fieldOfView;
		}
		if (rigidbody) {
			rigidbody.freezeRotation = true;
		}
	}

	public virtual void OnEnable (){
		m_Pos = transform.position;
		if(m_Camera)
			m_fov = m_Camera.fieldOfView;
	}

	public virtual void OnDisable (){
		if(m_Camera)
			m_Camera.fieldOfView = m_savedFov;
	}

	public virtual void LateUpdate (){
		if (!target)
		{return;}
		var targetPosition= Vector3.zero;
		if (target.rigidbody) {
			targetPosition = target.rigidbody.worldCenterOfMass;
		}
		else {
			targetPosition = target.position;
		}

		var deltaValue = moveSpeed * Time.deltaTime;
		m_Pos += Input.GetAxis("Sideways") * transform.right * deltaValue;
		m_Pos += Input.GetAxis("Upwards") * transform.up * deltaValue;
		// Forward motion is flattened to the horizontal plane, so it never changes height.
		m_Pos += Input.GetAxis("Forwards") * new Vector3(transform.forward.x, 0, transform.forward.z).normalized * deltaValue;
		// With moveDamping 5 at 60 fps, each frame closes about 8% of the remaining gap.
		transform.position = Vector3.Lerp(transform.position, m_Pos, moveDamping * Time.deltaTime);

		Quaternion rotation = Quaternion.LookRotation(targetPosition - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		if (m_Camera) {
			m_fov -= Input.GetAxis("Mouse ScrollWheel") * fovSensitivity;
			m_fov = Mathf.Clamp(m_fov, minFov, maxFov);
			m_Camera.fieldOfView = Mathf.Lerp(m_Camera.fieldOfView, m_fov, fovDamping * Time.deltaTime);
		}
	}
}
