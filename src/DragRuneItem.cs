/*
 * Lets the player drag a target transform and turns a fast enough release into a page-turn message
 * for BagController. OnPress on press records the hit point, the time and the target's local x,
 * and builds a plane facing the UI camera through that point. OnDrag raycasts each touch onto that
 * plane and moves the target by the change in hit point. On release, local x movement divided by
 * elapsed time picks the page direction.
 */
using UnityEngine;

public class DragRuneItem : MonoBehaviour 
{
    public RuneHeriBagController BagController;

    public Transform target;
    Plane mPlane;
    private float lastLocalPostionX;
    private float pressLastTime;
    Vector3 mLastPos;

    void OnPress (bool pressed)
    {
        if (pressed)
        {
            // Remember the hit position
            mLastPos = UICamera.lastHit.point;
            pressLastTime = Time.timeSinceLevelLoad;
            lastLocalPostionX = target.transform.localPosition.x;
            Transform trans = UICamera.lastCamera.transform;
            // The plane faces the camera through the pressed point, so later rays land at the same
            // depth as the press.
            mPlane = new Plane(trans.rotation * Vector3.back, mLastPos);
        }
        else
        {
            float movePostion = target.transform.localPosition.x - lastLocalPostionX;
            float moveTime = Time.timeSinceLevelLoad - pressLastTime;
            // Speed is local x units per second; e.g. moving -120 units in 0.4 s gives -300, which
            // passes the threshold.
            float moveSpeed = movePostion / moveTime;
            if (Mathf.Abs(moveSpeed) > 50.0f)
            {
                // Movement toward positive local x sends 0 and movement toward negative x sends 1;
                // slower releases send nothing.
                if (moveSpeed > 0)
                {
                    BagController.SendMessage("OnTurnPage", 0, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    BagController.SendMessage("OnTurnPage", 1, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    // Drag the object around
    void OnDrag (Vector2 delta)
    {
        if (enabled && gameObject.active && target != null)
        {
            Ray ray = UICamera.lastCamera.ScreenPointToRay(UICamera.lastTouchPosition);
            float dist = 0f;

            if (mPlane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                Vector3 offset = currentPos - mLastPos;
                // mLastPos advances on every drag event, so each offset is the step since the
                // previous event, not since the press.
                mLastPos = currentPos;

                if (offset.x != 0f || offset.y != 0f)
                {
                    offset = target.InverseTransformDirection(offset);
                    offset.Scale(Vector3.one);
                    offset = target.TransformDirection(offset);
                }

                target.position += offset;
            }
        }
    }
}
