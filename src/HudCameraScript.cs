using UnityEngine;

/// <summary>
/// Sits on the "HudCamera" object, where DriveScript looks it up; no script calls a member of it.
/// </summary>
public class HudCameraScript : MonoBehaviour {

}
