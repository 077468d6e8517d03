// Plain stand-in for the Cardboard SDK scripts that the game uses: the head that follows the
// phone's pose, the camera's stereo controller, and the gaze input that tells the registered
// pointer and the gazed object's event handlers what the user looks at.
using System;
using UnityEngine;

/// Turns its object toward the head pose while enabled; the pose is the pitch that a start sets.
/// Like a head, it passes through every pitch on the way, at most turnSpeed degrees a second.
public class CardboardHead : MonoBehaviour {
    public static float pitch;
    public const float turnSpeed = 300f;
    float current;

    void Update() {
        current = Mathf.MoveTowards(current, pitch, turnSpeed * Time.deltaTime);
        transform.localRotation = Quaternion.Euler(current, 0f, 0f);
    }
}

public class StereoController : MonoBehaviour {
    public CardboardHead Head { get { return GetComponentInParent<CardboardHead>(); } }
}

/// The gaze enter and exit handlers that an object's event trigger calls.
public class GazeTrigger : MonoBehaviour {
    public Action enter;
    public Action exit;
}

/// On the main camera: each frame the gazed object goes to the pointer with its point, and that
/// object's GazeTrigger hears when the gaze comes and goes.
public class GazeInput : MonoBehaviour {
    public ICardboardPointer pointer;
    /// What the user looks at; null when looking at nothing.
    public GameObject target;
    GameObject current;

    void Update() {
        GameObject seen = target != null && target.activeInHierarchy ? target : null;
        Camera cam = GetComponent<Camera>();
        if (current != seen) {
            if (current != null) {
                if (pointer != null) pointer.OnGazeExit(cam, current);
                GazeTrigger old = current.GetComponent<GazeTrigger>();
                if (old != null && old.exit != null) old.exit();
            }
            current = seen;
            if (seen == null) return;
            if (pointer != null) pointer.OnGazeStart(cam, seen, seen.transform.position);
            GazeTrigger trigger = seen.GetComponent<GazeTrigger>();
            if (trigger != null && trigger.enter != null) trigger.enter();
        } else if (seen != null && pointer != null) {
            pointer.OnGazeStay(cam, seen, seen.transform.position);
        }
    }
}
