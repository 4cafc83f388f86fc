using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the 2D particle emitters: emits particles at a steady rate per second from pos; a
/// subclass decides how each new particle starts.
/// </summary>
public class Emitter
{
    public Vector2 pos;

    private float m_fRate = 10f;
    private float m_fPending;

    protected virtual OneParticle Emit()
    {
        OneParticle one = new OneParticle();
        one.position = pos;
        return one;
    }

    /// <summary>
    /// Adds the particles due since the last call; fractions carry over, so 10 per second at 30
    /// frames a second adds one every third frame.
    /// </summary>
    public void Emits(ref LinkedList<OneParticle> particles)
    {
        m_fPending += m_fRate * Time.deltaTime;
        while (m_fPending >= 1f)
        {
            particles.AddLast(Emit());
            m_fPending -= 1f;
        }
    }
}
