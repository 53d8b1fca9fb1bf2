using UnityEngine;

/// <summary>
/// Two-finger pinch changes the orthographic camera size, kept between 3 and 6, or the field of view
/// of a perspective camera.
/// </summary>
public class PinchZoom : MonoBehaviour {
    public float perspectiveZoomSpeed= 0.5f;        // The rate of change of the field of view in perspective mode.
    public float orthoZoomSpeed = 0.1f;        // The rate of change of the orthographic size in orthographic mode.
	// Use this for initialization
    
	void Start () {
    }
	// Update is called once per frame
	void Update () {
        if (Input.touchCount == 2)
        {
            Touch t0 = Input.GetTouch(0);
            Touch t1 = Input.GetTouch(1);
            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = t0.position - t0.deltaPosition;
            Vector2 touchOnePrevPos = t1.position - t1.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (t0.position - t1.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            if (camera.isOrthoGraphic)
            {
                camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
                camera.orthographicSize = Mathf.Clamp(camera.orthographicSize, 3, 6);
            }
            else
            {
                camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
                camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, 0.1f, 179.9f);
            }
        }
	}
}
