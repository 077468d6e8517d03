/*
 * Moves the player by head pitch. Looking down past ForwardthresholdAngle walks along the head's
 * ground-plane direction, and looking up past BackwardthresholdAngle walks the opposite way. Each
 * FixedUpdate first updates the two walking flags, then moves only while DataHandler reports no
 * pause, and finally can pin the height.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public float speed;

	public bool walkWhenTriggered;

	public bool walkWhenLookDown;
	public double ForwardthresholdAngle;
	public double BackwardthresholdAngle;
	private bool isWalking;
	private bool isBackwardWalking;
	private DataHandler dh;

	private CardboardHead head;

	public bool freezeYPosition;
	public float yOffset;

	private const int RIGHT_ANGLE = 90;

	void Start() {
		dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler> ();
		head = Camera.main.GetComponent<StereoController>().Head;
	}

	void FixedUpdate() {
		if(walkWhenLookDown && !walkWhenTriggered && (!isWalking)) {
			// Unity reports pitch from 0 to 360. Looking down gives 0 to 90, and looking up gives
			// values just under 360.
			if(head.transform.eulerAngles.x >= ForwardthresholdAngle) {
				if(head.transform.eulerAngles.x <= RIGHT_ANGLE) {
					isWalking = true;
				}
			}
		}

		if(walkWhenLookDown && !walkWhenTriggered && isWalking) {
			if(head.transform.eulerAngles.x < ForwardthresholdAngle) {
				isWalking = false;
			}
		}

		if(walkWhenLookDown && !walkWhenTriggered && (!isBackwardWalking)) {
			// Example: with a threshold of 340, a pitch of 330 lies in (270, 340] and starts
			// backward walking.
			if(head.transform.eulerAngles.x <= BackwardthresholdAngle) {
				if(head.transform.eulerAngles.x > 270) {
					isBackwardWalking = true;
				}
			}
		}
		
		if(walkWhenLookDown && !walkWhenTriggered && isBackwardWalking) {
			if(head.transform.eulerAngles.x > BackwardthresholdAngle) {
				isBackwardWalking = false;
			}
		}

		if (!dh.getGamePause ()) {
			walkForward();
			walkBackWard();
		}

		if (freezeYPosition) {
			transform.position = new Vector3(transform.position.x, yOffset, transform.position.z);
		}
	}

	private void walkForward() {
		if (isWalking) {
			// Drops the vertical part so looking down does not push the player into the ground.
			// Normalizing keeps the speed the same at any pitch.
			Vector3 forward = new Vector3(head.transform.forward.x, 0.0f, head.transform.forward.z).normalized;
			forward = forward * speed * Time.deltaTime;
			// Translate works in local space, so undoing the body's yaw turns the world-space head
			// direction into a local one.
			Quaternion rotation = Quaternion.Euler(new Vector3(0.0f, -transform.rotation.eulerAngles.y, 0.0f));
			transform.Translate(rotation * forward);
		}
	}

	private void walkBackWard() {
		if (isBackwardWalking) {
			Vector3 backForward = new Vector3(-head.transform.forward.x, 0.0f, -head.transform.forward.z).normalized;
			backForward = backForward * speed * Time.deltaTime;
			Quaternion rotation = Quaternion.Euler(new Vector3(0.0f, -transform.rotation.eulerAngles.y, 0.0f));
			transform.Translate(rotation * backForward);
		}
	}
}
