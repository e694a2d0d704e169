/*
 * Drives the player's camera. Each UpdateCamera call turns key, scroll-wheel and screen-edge input
 * into the target currentPosition, and the transform eases toward it. ShowMinimap toggles a mode
 * that lifts the camera straight above the origin and shows only the Icon layer, with oldPosition
 * holding the view to return to. SetPosition(Vector3) centres the normal view on a point.
 */
using UnityEngine;

public class PlayerCameraController: MonoBehaviour {
    public float followSpeed;

    private Vector3 currentPosition;
    private Vector3 oldPosition;

    private bool minimapShown;

    [SerializeField] private float maxY;
    [SerializeField] private float minY;

    public Camera MyCamera {
        get;
        set;
    }

    private void Awake() {
        MyCamera = this.gameObject.AddComponent<Camera>();
        MyCamera.backgroundColor = Color.black;
        this.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
        MyCamera.farClipPlane = 10000f;
        // do not display icons
        MyCamera.cullingMask = ~(1 << LayerMask.NameToLayer("Icon"));
        currentPosition.x = this.transform.parent.position.x;
        // Height and backward offset are equal, so the 45° pitch aims at the parent's x/z on the y
        // = 0 plane.
        currentPosition.y = 240f;
        currentPosition.z = this.transform.parent.position.z - 240f;
        // add audio listener to the player camera
        MyCamera.gameObject.AddComponent<AudioListener>();
        
        this.transform.position = currentPosition;
        // These overwrite any inspector values for followSpeed, minY and maxY.
        followSpeed = 25f;
        minY = 14.0f;
        maxY = 1000.0f;
        minimapShown = false;
    }

    public void UpdateCamera() {
        SetPosition();
        UpdatePosition();
        MoveWithMouse();
    }

    private void UpdatePosition() {
        // Each frame moves a fraction followSpeed × deltaTime of the gap, e.g. 25 × 0.016 = 0.4.
        // Lerp clamps fractions above 1.
        this.transform.position = Vector3.Lerp(this.transform.position, currentPosition, followSpeed * Time.deltaTime);
    }

    private void SetPosition() {
        // if minimap is shown, allow longer distances and camera moves faster
        if(minimapShown) {
            currentPosition.z += Input.GetAxis("Vertical") * 30000 * Time.deltaTime;
            currentPosition.x += Input.GetAxis("Horizontal") * 30000 * Time.deltaTime;
        } else {
            // Scrolling changes z and y by equal and opposite amounts, sliding the camera along
            // the 45° view line.
            float zoomDepthDelta = Input.GetAxis("ScrollWheel") * 25000 * Time.deltaTime;
            float zoomDistanceDelta = -Input.GetAxis("ScrollWheel") * 25000 * Time.deltaTime;
            // A zoom step is dropped whole if the new height is not strictly between minY and
            // maxY. For example, y 20 with a −10 step would give 10, which is below 14.
            if(currentPosition.y + zoomDistanceDelta > minY && currentPosition.y + zoomDistanceDelta < maxY) {
                currentPosition.z += zoomDepthDelta;
                currentPosition.y += zoomDistanceDelta;
            }
            currentPosition.z += Input.GetAxis("Vertical") * 2500 * Time.deltaTime;
            currentPosition.x += Input.GetAxis("Horizontal") * 2500 * Time.deltaTime;
        }
    }

    // MINIMAP
    public void SetPosition(Vector3 vector) {
        if(minimapShown) {
            currentPosition.x = vector.x;
            // Leaving the minimap, the height returns to the stored view's height and z sits that
            // far behind the clicked point, which centres it in the 45° view.
            currentPosition.z = vector.z - oldPosition.y;
            currentPosition.y = oldPosition.y;
            minimapShown = false;
            this.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
            // set culling mask to hide icons, set clear flags to skybox
            MyCamera.clearFlags = CameraClearFlags.Skybox;
            MyCamera.cullingMask = ~(1 << LayerMask.NameToLayer("Icon"));
        } else {
            currentPosition.x = vector.x;
            // Outside the minimap, only the point's x and z are used and the current height is
            // kept.
            currentPosition.z = vector.z - currentPosition.y;
        }
    }
    // MINIMAP
    public void ShowMinimap() {
        if(minimapShown) {
            minimapShown = false;
            currentPosition = oldPosition;
            this.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
            MyCamera.cullingMask = ~(1 << LayerMask.NameToLayer("Icon"));
        } else {
            // The normal view is saved so that a second call restores it.
            oldPosition = currentPosition;
            currentPosition = new Vector3(0f, 8000f, 0f);
            this.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
            // show only icons
            MyCamera.cullingMask = 1 << LayerMask.NameToLayer("Icon");
            minimapShown = true;
        }
    }

    public void MoveWithMouse() {
        Vector3 vector = MyCamera.ScreenToViewportPoint(Input.mousePosition);
        // Viewport coordinates run from 0 to 1, so the outer 10% on each side scrolls at 1000
        // units per second. Screen y moves world z.
        if(vector.x < 0.1f) {
            currentPosition.x += -1000f * Time.deltaTime;
        } else if(vector.x > 0.9f) {
            currentPosition.x += 1000f * Time.deltaTime;
        }
        if(vector.y < 0.1f) {
            currentPosition.z += -1000f * Time.deltaTime;
        } else if(vector.y > 0.9f) {
            currentPosition.z += 1000f * Time.deltaTime;
        }
    }
}
