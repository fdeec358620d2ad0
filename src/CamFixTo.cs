/*
 * Each LateUpdate, copies Pos's position and rotation onto this object.
 */
using UnityEngine;

[System.Serializable]
public class CamFixTo : MonoBehaviour {
	
	public Transform Pos;

	public virtual void LateUpdate () {
		transform.position = Pos.position;
		transform.rotation = Pos.rotation;
	}
}
