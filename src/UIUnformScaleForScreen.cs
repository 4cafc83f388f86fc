/*
 * Scales this widget uniformly so that its width, or its height, equals the screen's extent
 * measured in its parent's local space. LateUpdate finds the camera for the layer, maps the two
 * screen corners through it into parent space and rescales from there. In the editor this repeats
 * every frame; in play mode the component removes itself after the first pass that finds a camera.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
[ExecuteInEditMode]
public class UIUnformScaleForScreen : MonoBehaviour
{
    public UnformScaleDirection scaleDirection = UnformScaleDirection.Width;
    private Camera uiCamera;

    void OnEnable()
    {
        uiCamera = NGUITools.FindCameraForLayer(this.gameObject.layer);
    }

    void LateUpdate()
    {
        if (uiCamera == null)
            uiCamera = NGUITools.FindCameraForLayer(this.gameObject.layer);
        if (uiCamera == null)
            return;

        Vector2 bottomLeftCorner = Vector2.zero;
        Vector2 topRightCorner = new Vector2(Screen.width, Screen.height);

        Vector3 updatedUIBottomLeftCorner = uiCamera.ScreenToWorldPoint(bottomLeftCorner);
        Vector3 updatedUITopRightCorner = uiCamera.ScreenToWorldPoint(topRightCorner);
        Vector3 actualBottomLeftCorner = updatedUIBottomLeftCorner;
        Vector3 actualTopRightCorner = updatedUITopRightCorner;

        // Without a parent, the world-space corners are used as they are.
        if (this.transform.parent != null)
        {
            actualBottomLeftCorner = this.transform.parent.InverseTransformPoint(updatedUIBottomLeftCorner);
            actualTopRightCorner = this.transform.parent.InverseTransformPoint(updatedUITopRightCorner);
        }

        float width = Mathf.Abs(actualTopRightCorner.x - actualBottomLeftCorner.x);
        float height = Mathf.Abs(actualTopRightCorner.y - actualBottomLeftCorner.y);
        Vector3 updatedScale = this.transform.localScale;

        // Multiplying the whole vector keeps the aspect: scale (2, 1, 1) with width 800 becomes
        // (800, 400, 1) once z is forced to 1.
        if (scaleDirection == UnformScaleDirection.Width)
            updatedScale = updatedScale * (width / updatedScale.x);
        else
            updatedScale = updatedScale * (height / updatedScale.y);

        updatedScale.z = 1;
        base.transform.localScale = updatedScale;
        // In play mode runs only once; later screen-size changes do not rescale.
        if (Application.isPlaying)
            Destroy(this);
    }

    public enum UnformScaleDirection 
    { 
        Width,
        Height
    }
}
