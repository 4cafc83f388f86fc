/*
 * Emits a particle at the emitter's pos with speed 1, a random direction normalised from x and y
 * in [-1, 1], a lifetime of 5, size 1 and opaque white.
 */
using UnityEngine;

public class Point_Emitter : Emitter
{
	protected override OneParticle Emit ()
    {
        OneParticle one = new OneParticle();
        one.speed = 1.0f;
        one.position = pos;
        one.direction.x = Random.Range(-1.0f, 1.0f);
        one.direction.y = Random.Range(-1.0f, 1.0f);
        one.direction.Normalize();
        one.lifetime = 5.0f;
        one.size = 1.0f;
        one.color = new Color(1, 1, 1, 1);
		
		return one;
	}
}
