/*
 * Sets up a 2D camera at start with a fixed logical width of 960 and a logical height taken from
 * the screen's aspect ratio. It also stores the ratio of screen width to 960 in a static field for
 * other code to read. Awake sizes the camera, positions it with InitPosition and calls Apply last.
 */
using UnityEngine;
using EasyMotion2D;


public class CameraSetting : MonoBehaviour {
    /// <summary>
    /// Stays 0 until a CameraSetting has run Awake; a screen 1920 pixels wide gives 2.
    /// </summary>
    public static float m_UIScale = 0;

    public bool setCameraCentrePosition = true;

    void Awake()
    {
        m_UIScale = Screen.width / 960f;
        Camera2D camera2d = GetComponent<Camera2D>();
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        camera2d.screenWidth = 960;

        // Both branches put the shorter side over the longer, so 1920x1080 and 1080x1920 both give
        // a height of 540.
        if (screenWidth > screenHeight)
        {
            camera2d.screenHeight = 960f * Screen.height / Screen.width;
        }
        else
        {
            camera2d.screenHeight = 960f * Screen.width / Screen.height;
        }

        if (!Application.isEditor)
        {
            // Clipping is turned on only in built players, never in the editor.
            camera2d.clipping = true;
        }

        InitPosition(camera2d);

        camera2d.Apply();


    }

    public void InitPosition(Camera2D camera2D)
    {
        if (setCameraCentrePosition)
        {
            Vector3 position = camera2D.transform.position;
            position.x = camera2D.screenWidth / 2;
            position.y = camera2D.screenHeight / 2;
            camera2D.transform.position = position;
        }
        else
        {
            Vector3 position = camera2D.transform.position;
            // Only y moves here, by half the gap between the logical height and 640, so a height
            // of 540 gives -50; x stays as it was.
            position.y = (camera2D.screenHeight - 640) * 0.5f;
            camera2D.transform.position = position;
        }
    }

    void Update()
    {

    }
}
