using UnityEngine;

/// <summary>
/// One 2D particle: where it is, where it heads and how fast, how long it still lives, its size,
/// rotation and colour.
/// </summary>
public class OneParticle
{
    public Vector2 position;
    public Vector2 direction;
    public float speed;
    public float lifetime;
    public float size;
    public float rotation;
    public Color color;

    public OneParticle()
    {
    }
}
