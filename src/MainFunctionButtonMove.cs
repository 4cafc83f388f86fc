using UnityEngine;

/// <summary>
/// The button that folds the main function bar (Target) in and out: a click slides the bar to
/// outsidePosition when it is folded in (Inside) and back to insidePosition otherwise.
/// </summary>
public class MainFunctionButtonMove : MonoBehaviour
{
    public GameObject Target;
    public Vector3 insidePosition;
    public Vector3 outsidePosition;
    public float duration = 0.3f;

    private bool m_Inside = true;

    public bool Inside
    {
        get { return m_Inside; }
    }

    void OnClick()
    {
        m_Inside = !m_Inside;
        if (Target != null)
        {
            TweenPosition.Begin(Target, duration, m_Inside ? insidePosition : outsidePosition);
        }
    }
}
