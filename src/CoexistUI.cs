/*
 * Serializable inspector settings for UI panels. CoexistUIConfig slides two movable objects to
 * their targets with linear TweenPosition tweens, and can return each object to a shared centre
 * either at once or by tweening. The other three classes only hold references set in the
 * inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class CoexistUIConfig
{
    /// <summary>
    /// Shared by every config: local position (0, 0, -5), the point that both reset paths return
    /// to.
    /// </summary>
    private static Vector3 centre = Vector3.back * 5f;
    public GameObject firstOpen;
    public GameObject firstOpenMove;
    public Vector3 firstTo;
    public GameObject secondOpen;
    public GameObject secondOpenMove;
    public Vector3 secondTo;
    /// <summary>
    /// Passed to TweenPosition.Begin as the duration in seconds, so a larger value gives a slower
    /// move.
    /// </summary>
    public float ui_move_speed = 0.2f;

    public void DoMove()
    {
        TweenPosition position = TweenPosition.Begin(this.firstOpenMove, this.ui_move_speed, this.firstTo);
        position.method = UITweener.Method.Linear;
        TweenPosition position2 = TweenPosition.Begin(this.secondOpenMove, this.ui_move_speed, this.secondTo);
        position2.method = UITweener.Method.Linear;
    }

    /// <summary>
    /// Snaps to centre and disables any TweenPosition so an unfinished tween cannot carry the
    /// object away again; DoReset2 does the same for the second object.
    /// </summary>
    public void DoReset1()
    {
        if (this.firstOpenMove != null)
        {
            this.firstOpenMove.transform.localPosition = centre;
            TweenPosition component = this.firstOpenMove.GetComponent<TweenPosition>();
            if (component != null)
            {
                component.enabled = false;
            }
        }
    }

    public void DoReset1Move()
    {
        if (this.firstOpenMove != null)
        {
            TweenPosition position = TweenPosition.Begin(this.firstOpenMove, this.ui_move_speed, centre);
            position.method = UITweener.Method.Linear;
        }
    }

    public void DoReset2()
    {
        if (this.secondOpenMove != null)
        {
            this.secondOpenMove.transform.localPosition = centre;
            TweenPosition component = this.secondOpenMove.GetComponent<TweenPosition>();
            if (component != null)
            {
                component.enabled = false;
            }
        }
    }

    public void DoReset2Move()
    {
        if (this.secondOpenMove != null)
        {
            TweenPosition position = TweenPosition.Begin(this.secondOpenMove, this.ui_move_speed, centre);
            position.method = UITweener.Method.Linear;
        }
    }
}

[Serializable]
public class IndirectUIOpen
{
    public string description;
    public GameObject ui;
}

[Serializable]
public class Mutex2UIOpen
{
    public GameObject M_A;
    public GameObject M_B;
}

[Serializable]
public class MutexUIOpen
{
    public GameObject originality;
}
