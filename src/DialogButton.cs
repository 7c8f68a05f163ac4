using UnityEngine;

/// <summary>
/// The jump button's type, held by JoyStickObjectMovementScript; no script calls a member of it.
/// </summary>
public class DialogButton : MonoBehaviour {

}
