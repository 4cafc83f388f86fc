/*
 * Keeps this object 220 units above a given GameObject every frame, and gives the second sprite
 * renderer the same draw depth as the first. Init must supply the object and both renderers before
 * anything moves, and OnDestroy drops all three references.
 */
using UnityEngine;

public class CityAttackEffect : CityObject
{
    GameObject Gobject;
    EasyMotion2D.SpriteRenderer Render;

    EasyMotion2D.SpriteRenderer AttackRender;
    void OnDestroy()
    {
        this.Gobject = null;
        this.Render = null;
        this.AttackRender = null;
    }

    public void Init(GameObject go, EasyMotion2D.SpriteRenderer render1,EasyMotion2D.SpriteRenderer render2)
    {
        this.Gobject = go;
        this.Render = render1;
        this.AttackRender = render2;
    }

    void LateUpdate()
    {
        if(this.Gobject != null)
        {
            float px = this.Gobject.gameObject.transform.position.x;
            float py = this.Gobject.gameObject.transform.position.y;
            float pz = this.Gobject.gameObject.transform.position.z;

            base.gameObject.transform.position = new Vector3(px, py + 220, pz);

            AttackRender.depth = Render.depth;
        }

    }
}
