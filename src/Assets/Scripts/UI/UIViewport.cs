/*
 * Keeps this camera's viewport fitted to the screen rectangle spanned by two world-space marker
 * transforms as sourceCamera sees them, and scales its orthographic size to match.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1.0f;

    Camera mCam;

    void Start()
    {
        mCam = camera;
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        // Example: markers at screen points (100,500) and (300,200) on an 800x600 screen give the
        // rect (0.125, 0.333, 0.25, 0.5) and an orthographic size of fullSize*0.5. Nothing changes
        // unless both markers are set.
        if (topLeft != null && bottomRight != null)
        {
            // Calculate the screen position
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Calculate the viewport position
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
                (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

            // Calculate the pixel size
            float pixelSize = fullSize * rect.height;

            // Update the viewport rect
            if (rect != mCam.rect) mCam.rect = rect;

            // Update the camera's size
            if (mCam.orthographicSize != pixelSize) mCam.orthographicSize = pixelSize;
        }
    }
}
