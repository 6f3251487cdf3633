/*
 * Keeps the camera at a 16:9 viewport by shrinking its rect into a centered letterbox or
 * pillarbox. The rect is recomputed in Start and each Update, but only when the screen size
 * differs from the cached ScreenSizeX and ScreenSizeY.
 */
using UnityEngine;

public class CameraResolution : MonoBehaviour
{
    int ScreenSizeX, ScreenSizeY;
    void RescaleCamera()
    {
        if (Screen.width == ScreenSizeX && Screen.height == ScreenSizeY)
            return;

        float targetaspect = 16.0f / 9.0f;
        float windowaspect = (float)Screen.width / Screen.height;
        float scaleheight = windowaspect / targetaspect;
        Camera camera = GetComponent<Camera>();
        // Example: a 4:3 window gives 1.333 / 1.778 = 0.75, so the rect is full width, 0.75 high,
        // at y 0.125. A 21:9 window gives 1.3125, so the rect is 0.762 wide at x 0.119.
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else // add pillarbox
        {
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }

        ScreenSizeX = Screen.width;
        ScreenSizeY = Screen.height;
    }
    void OnPreCull()
    {
        // Outside the editor, the main camera's rect is widened to full screen just long enough to
        // clear everything to black, then restored. This keeps the bars outside the viewport
        // black.
        if (Application.isEditor) return;
        Rect wp = Camera.main.rect;
        Rect nr = new Rect(0, 0, 1, 1);

        Camera.main.rect = nr;
        GL.Clear(true, true, Color.black);
        Camera.main.rect = wp;
    }
    void Start()
    {
        RescaleCamera();
    }

    void Update()
    {
        RescaleCamera();
    }
}
