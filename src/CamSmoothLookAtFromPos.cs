/*
 * Each LateUpdate, turns toward the target's centre of mass, or its position if it has no
 * rigidbody, then places itself relative to pos.
 */
using UnityEngine;

[System.Serializable]
public class CamSmoothLookAtFromPos : MonoBehaviour {
	
	public Transform pos ;
	public Transform target;
	public float damping = 6;
	public float  positionZ=-10;
	public float  positionY=2;

	public virtual void LateUpdate () {
		if (!target)
		{return;}
		var targetPosition= Vector3.zero;
		if (target.rigidbody) {
			targetPosition = target.rigidbody.worldCenterOfMass;
		}
		else {
			targetPosition = target.position;
		}
		
		Quaternion rotation = Quaternion.LookRotation(targetPosition - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		if (pos) {
			// The offset uses the forward vector just rotated: with the defaults, 2 units above
			// pos and 10 units back along the view direction.
			transform.position = pos.position + Vector3.up * positionY + transform.forward * positionZ;
		}
	}

	public virtual void Start () {
		if (rigidbody) {
			rigidbody.freezeRotation = true;
		}
	}
}
