/*
 * Runs a simple 2D particle system. Each Update has Point_Emitter add particles, then ages every
 * live particle by Time.deltaTime and moves it by direction times speed. Expired nodes are
 * unlinked and kept in mBackParticles, so CreateParticle can reuse them instead of allocating.
 * UIParticle2D calls Update once per fill and reads the particles list to build quads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 2D particle 
/// </summary>
public class Particle2D
{
    LinkedList<OneParticle> mParticles = new LinkedList<OneParticle>();
    LinkedList<OneParticle> mBackParticles = new LinkedList<OneParticle>();

    public float gravity = 9.8f;

    Point_Emitter mEmitter = new Point_Emitter();

    public LinkedList<OneParticle> particles
    {
        get
        {
            return mParticles;
        }
    }

    /// <summary>
    /// Always returns true, so UIParticle2D updates and draws on every fill.
    /// </summary>
    public bool IsAlive()
    {
        return true;
    }

    public void EmitForce(float force, int number)
    {
        for (int i = 0; i < number; ++i)
        {

        }
    }

    LinkedListNode<OneParticle> CreateParticle()
    {
        LinkedListNode<OneParticle> newObject;
        // try to get one particle from special buffer
        if (mBackParticles.Count != 0)
        {
            // A reused node still carries the values of the particle it last held.
            newObject = mBackParticles.First;
            mBackParticles.RemoveFirst();
        }
        else// create one new 
        { 
            newObject = new LinkedListNode<OneParticle>(new OneParticle());
        }
        return newObject;
    }

    // recycle this particle
    void GiveBackParticle(LinkedListNode<OneParticle> particle)
    {
        mBackParticles.AddLast(particle);
    }

    public void Update()
    {
        mEmitter.Emits(ref mParticles);

        LinkedListNode<OneParticle> current = mParticles.First;
        while (current != null)
        {
            // A LinkedList node can belong to only one list, so it must be removed before it is
            // recycled. Next is read before removal because Remove detaches the node from its
            // neighbours.
            if (current.Value.lifetime <= 0)
            {
                LinkedListNode<OneParticle> nextPtr = current.Next;
                mParticles.Remove(current);
                GiveBackParticle(current);
                current = nextPtr;
                continue;
            }
            else
                current.Value.lifetime -= Time.deltaTime;

            #region update the data
            current.Value.position += current.Value.speed * current.Value.direction * Time.deltaTime;
            #endregion

            current = current.Next;
        }
    }
}
