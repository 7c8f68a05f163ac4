/*
 * A draggable joystick knob. A touch or left click whose ray hits this object's own collider grabs
 * it. Dragging moves it in a plane facing the camera, but never further than radius from its start
 * point, and releasing snaps it back. GetPosition reports the knob's offset scaled so its length
 * is at most 1. On Android and iPhone it tracks the grabbing finger by id; elsewhere it uses the
 * mouse, with fingerId 0 meaning held.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
    /// <summary>
    /// World position captured once in Start; clamping, the release reset and GetPosition all
    /// measure from it.
    /// </summary>
    private Vector3 oldPosition;
    public float radius = 3;
    public GameObject cameraObject;
    /// <summary>
    /// -1 means nothing holds the knob; otherwise it holds the grabbing touch's fingerId, or 0 for
    /// the mouse.
    /// </summary>
    private float fingerId = -1;

    #region Working Variables
    private Camera _camera;
    private float dist;
    private Vector3 v3Offset;
    private Plane plane;
    private float distanceOffset;
    private Ray ray;
    private RaycastHit hit;
    #endregion

    // Use this for initialization
    void Start()
    {
        oldPosition = transform.position;
        _camera = cameraObject.GetComponent < Camera > ();

    }

    // Update is called once per frame
    void Update()
    {

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {

            for (int i = 0; i < Input.touchCount; i++)
            {
                ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider != null)
                        {
                            if (hit.collider.transform == transform)
                            {
                                fingerId = Input.GetTouch(i).fingerId;
                                OnMouseDownEvent(Input.GetTouch(i).position);
                            }
                        }

                    }
                }

                if (Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        OnMouseDragEvent(Input.GetTouch(i).position);
                    }

                }

                // Only the finger that grabbed the knob can release it; other fingers ending do
                // nothing.
                if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        OnMouseUpEvent(Input.GetTouch(i).position);
                        fingerId = -1;
                    }
                }
            }
        }

        else
        {
            ray = _camera.ScreenPointToRay(Input.mousePosition);

            if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && hit.collider.transform == transform)
            {
                fingerId = 0;
                OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }

            if (Input.GetMouseButton(0) && fingerId == 0)
            {
                OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }

            // Any left-button release resets the knob, even when the press did not grab it.
            if (Input.GetMouseButtonUp(0))
            {
                OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                fingerId = -1;
            }


        }
    }

    public Vector3 GetPosition()
    {
        // With radius 3, a knob dragged 1.5 units right gives (0.5, 0, 0); the drag clamp keeps
        // the result's length at most 1.
        return (transform.position - oldPosition) / radius;
    }

    void OnMouseDownEvent(Vector2 touch)
    {
        // The drag plane is fixed here at grab time, through the knob's current position, and
        // reused by every later drag event.
        plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
        Ray ray = _camera.ScreenPointToRay(touch);
        float hitdist = 0;
        plane.Raycast(ray, out hitdist);
        // Storing the gap between the knob and the grab point stops the knob jumping to centre
        // itself under the finger.
        v3Offset = transform.position - ray.GetPoint(hitdist);
    }

    void OnMouseDragEvent(Vector2 touch)
    {
        Ray ray = _camera.ScreenPointToRay(touch);
        float hitdist = 0;
        plane.Raycast(ray, out hitdist);
        Vector3 v3Pos = ray.GetPoint(hitdist);
        Vector3 v3Final = v3Pos + v3Offset;


        Vector3 newposition = v3Final - oldPosition;
        // ClampMagnitude keeps the direction but limits the length: an offset of (4, 3, 0) with
        // radius 3 becomes (2.4, 1.8, 0).
        transform.position = oldPosition + Vector3.ClampMagnitude(newposition, radius);
    }

    void OnMouseUpEvent(Vector2 touch)
    {
        transform.position = oldPosition;
    }

}
