/*
 * Scales this transform up and then back down over a set time, following an AnimationCurve. It
 * fires one callback at a chosen time and another at the end. Shake starts the effect, and Update
 * advances it each frame.
 */
using UnityEngine;

public class GvgShakeUI : MonoBehaviour
{
    public AnimationCurve m_Curve;
    private Transform m_Transform;

    private Vector3 m_vScale;
    private float m_fCurrentTime;
    private float m_fTotleTime;
    private float m_fLength;
    private float m_fCallTime;

    private bool m_bShaking;
    private float m_TopScale;

    public delegate void OnTopCallBack();
    public delegate void OnFinishCallBack();
    private OnTopCallBack mTopCallBack = null;
    private OnFinishCallBack mFinishCallBack = null;
    void Awake()
    {
        m_Transform = this.transform;
        // Curve length is the time of its last key, so the curve needs at least one key. Progress
        // from 0 to 1 is mapped onto 0 to that time.
        m_fLength = this.m_Curve.keys[this.m_Curve.length - 1].time;
    }

    public void Shake(float time, float callTime, float scale, OnTopCallBack callback_1, OnFinishCallBack callback_2)
    {
        this.m_fTotleTime = time;
        this.m_fCallTime = callTime;
        this.m_TopScale = scale;
        this.mTopCallBack = callback_1;
        this.mFinishCallBack = callback_2;
        this.m_vScale = this.m_Transform.localScale;
        this.m_fCurrentTime = 0f;
        this.m_bShaking = true;
    }

    void Update()
    {
        if (this.m_bShaking)
        {
            this.m_fCurrentTime += Time.deltaTime;
            float progress = this.m_fCurrentTime / this.m_fTotleTime;
            if (this.m_fCurrentTime >= this.m_fCallTime && mTopCallBack != null)
            {
                this.mTopCallBack();
                this.mTopCallBack = null;
            }
            if (progress < 1f)
            {
                // The step is added to the running scale each frame. Before callTime the scale
                // grows; after it the sign flips and the scale shrinks back. With Shake(3, 1.5,
                // 0.1), the top callback runs once at 1.5 seconds.
                float scaleStep = (this.m_fCurrentTime >= this.m_fCallTime) ? (-this.m_Curve.Evaluate(this.m_fLength * progress) * this.m_TopScale) : (this.m_Curve.Evaluate(this.m_fLength * progress) * this.m_TopScale);
                this.m_vScale.x += scaleStep;
                this.m_vScale.y += scaleStep;
                this.m_Transform.localScale = this.m_vScale;
            }
            else
            {
                this.m_bShaking = false;
                // At the end the scale is set to one, not to the scale saved in Shake.
                this.m_Transform.localScale = Vector3.one;
                if (mFinishCallBack != null)
                {
                    this.mFinishCallBack();
                    this.mFinishCallBack = null;
                }
            }
        }
    }

}
