/*
 * Rising price label that tweens to its target and fades to transparent green over distance / 50
 * seconds, then destroys itself. For the 34-unit rise from CreateLbL, that takes 0.68 s.
 */
using UnityEngine;

public class AngelmainShenLiLbL : MonoBehaviour
{
    public float Speed;
    private Vector3 mFromPos;
    private Vector3 mToPos;

    public void Init(Vector3 vFromPos,Vector3 vToPos)
    {
        mFromPos = vFromPos;
        mToPos = vToPos;
        float distance = Vector3.Distance(mFromPos, mToPos);
        TweenPosition tp = TweenPosition.Begin(gameObject, distance / 50f, mToPos);
        tp.callWhenFinished = "OnMoveFinished";
        TweenColor.Begin(gameObject, distance / 50f, new Color(0, 1, 0, 0));
    }

    void OnMoveFinished()
    {
        Destroy(gameObject);
    }
}
