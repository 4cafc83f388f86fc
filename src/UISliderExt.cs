/*
 * Adds a secondary fill, m_middleGround, to a UISlider. OnEnable hides it and caches the slider's
 * direction, its full size and the sprite's starting colour. SetMiddle scales it along that
 * direction to a clamped fraction and starts a half-second ping-pong tween toward black.
 * HiddenMiddle disables that tween and hides the object.
 */
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class UISliderExt : MonoBehaviour {

    public GameObject m_middleGround;
    private UISlider.Direction m_direct;
    private Vector2 fullSize = Vector2.zero;
    private Transform mForeTrans;
    private Color m_color;

    void OnEnable()
    {
        if (m_middleGround != null)
        {
            HiddenMiddle();
            UISlider slider = gameObject.GetComponent<UISlider>();
            m_direct = slider.direction;
            fullSize =  slider.fullSize;
            mForeTrans = m_middleGround.transform;
            m_color = m_middleGround.GetComponent<UISlicedSprite>().color;
        }
        
    }

	// Update is called once per frame
	void Update () 
    {
        
    }

    /// <summary>
    /// 设置中间的尺寸
    /// </summary>
    public void SetMiddle(float input)
    {
        // This uses m_middleGround without a null check. The cached values are only filled when it
        // was assigned at enable time.
        m_middleGround.SetActive(true);
        // For example, 1.4 clamps to full size, and 0.25 on a horizontal 200x20 fill gives 50x20.
        float progress = Mathf.Clamp01(input);
        Vector3 localScale = fullSize;
        if (m_direct == UISlider.Direction.Horizontal)
        {
            localScale.x *= progress;
        }
        else
        {
            localScale.y *= progress;
        }

        if (mForeTrans != null)
        {
            mForeTrans.localScale = localScale;
            // Restoring the cached colour first makes each call pulse from the original colour,
            // not from where the last tween stopped.
            m_middleGround.GetComponent<UISlicedSprite>().color = m_color;
            TweenColor tc = TweenColor.Begin(m_middleGround.gameObject, 0.5f, Color.black);
            tc.method = UITweener.Method.Linear;
            tc.style = UITweener.Style.PingPongLoop;
        }
        
    }

    /// <summary>
    /// 隐藏中间部分
    /// </summary>
    public void HiddenMiddle()
    {
        if (m_middleGround != null)
        {
            TweenColor tc = m_middleGround.GetComponent<TweenColor>();
            if (tc != null)
                tc.enabled = false;
            m_middleGround.SetActive(false);
        }
    }
}
