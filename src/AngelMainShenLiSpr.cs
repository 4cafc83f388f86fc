/*
 * Flying sprite that tweens from one local position to another at Speed units per second, then
 * destroys itself. For example, a distance of 200 at Speed 400 takes 0.5 s.
 */
using UnityEngine;

public class AngelMainShenLiSpr : MonoBehaviour
{
    public float Speed;
    private Vector3 mFromPos;
    private Vector3 mToPos;

    public void Init(Vector3 vFromPos,Vector3 vToPos)
    {
        mFromPos = vFromPos;
        mToPos = vToPos;
        float distance = Vector3.Distance(mFromPos, mToPos);
        TweenPosition tp = TweenPosition.Begin(gameObject, distance / Speed, mToPos);
        tp.callWhenFinished = "OnMoveFinished";
    }

    void OnMoveFinished()
    {
        Destroy(gameObject);
    }
}
