/*
 * A contract for a gaze pointer, called when gaze is enabled or disabled, when it enters, stays on
 * or leaves an object, and when the trigger starts and ends.
 */
using UnityEngine;

public interface ICardboardPointer {
  void OnGazeEnabled();
  void OnGazeDisabled();
  void OnGazeStart(Camera camera, GameObject targetObject, Vector3 intersectionPosition);
  void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition);
  void OnGazeExit(Camera camera, GameObject targetObject);
  void OnGazeTriggerStart(Camera camera);
  void OnGazeTriggerEnd(Camera camera);
}
