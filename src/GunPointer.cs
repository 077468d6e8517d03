/*
 * The gaze pointer of the levels. It registers with the camera's gaze input, and while the gaze
 * rests on an object it hands that object and the hit point to the active tower's GunShooting
 * (tagged "GunBarrel") and sets its shoot flag; when the gaze leaves, the flag is cleared.
 */
using UnityEngine;

public class GunPointer : MonoBehaviour, ICardboardPointer {

	private GunShooting gunShooting;

	void Start () {
		Camera.main.GetComponent<GazeInput>().pointer = this;
	}

	public void OnGazeStart(Camera camera, GameObject targetObject, Vector3 intersectionPosition) {
		gunShooting = GameObject.FindGameObjectWithTag ("GunBarrel").GetComponent<GunShooting>();
		OnGazeStay(camera, targetObject, intersectionPosition);
	}

	public void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition) {
		gunShooting.setEnemy(targetObject);
		gunShooting.setLineRendererDestination(intersectionPosition);
		gunShooting.setShoot(true);
	}

	public void OnGazeExit(Camera camera, GameObject targetObject) {
		gunShooting.setShoot(false);
	}

	public void OnGazeEnabled() {}
	public void OnGazeDisabled() {}
	public void OnGazeTriggerStart(Camera camera) {}
	public void OnGazeTriggerEnd(Camera camera) {}
}
