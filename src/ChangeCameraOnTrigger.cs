/*
 * Switches from the default camera pivot to the parking pivot while a collider tagged TowTruckBody
 * is inside this trigger, and back when it leaves.
 */
using UnityEngine;

[System.Serializable]
public class ChangeCameraOnTrigger : MonoBehaviour {
	
	public GameObject DefaultPivot;
	public GameObject ParkingCameraPivot;

	public virtual void Start () {
	
	}

	public virtual void OnTriggerEnter ( Collider col   ){
		Debug.Log("Triger Enter " + col.gameObject.tag);
		if(col.gameObject.CompareTag("TowTruckBody")) {
			// This check stops a repeated enter from swapping again.
			if (ParkingCameraPivot.activeSelf == false) {
				ParkingCameraPivot.active = true;
				DefaultPivot.active = false;
				// The parking pivot takes the default pivot's tag while active; ExitToeCamera
				// resets it to Untagged.
				ParkingCameraPivot.tag = DefaultPivot.tag;
			}
		}
	}

	public virtual void ExitToeCamera (){
		if(ParkingCameraPivot.activeSelf) {
			ParkingCameraPivot.active = false;
			DefaultPivot.active = true;
			ParkingCameraPivot.tag = "Untagged";
		}
	}

	public virtual void OnTriggerExit ( Collider col   ){
		if(col.gameObject.CompareTag("TowTruckBody")) {
			ExitToeCamera();
		}
	}

	public virtual void Update () {
	
	}
}
