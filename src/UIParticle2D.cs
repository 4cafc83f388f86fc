/*
 * Draws a Particle2D through a UISprite. OnFill advances the simulation, then emits one
 * four-vertex quad per live particle, using the sprite's outer UV rectangle and the widget colour.
 * OnUpdate always returns true after running the base update.
 */
using UnityEngine;
using System;

// use the sprite to show the particle 

[ExecuteInEditMode]
public class UIParticle2D : UISprite 
{
	private Particle2D mParticle = new Particle2D();

	void Start()
	{
	}

    public override bool OnUpdate()
    {
        base.OnUpdate();
        return true;
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        //utilize the logic
        if(mParticle.IsAlive())
        {
            mParticle.Update();
           
            // v0 to v3 are the UV rectangle's corners (min-min, max-max, max-min, min-max),
            // assigned below so that each quad corner samples the matching corner of the sprite.
            Vector2 v0 = new Vector2(mOuterUV.xMin, mOuterUV.yMin);
            Vector2 v1 = new Vector2(mOuterUV.xMax, mOuterUV.yMax);
            Vector2 v2 = new Vector2(v1.x, v0.y);
            Vector2 v3 = new Vector2(v0.x, v1.y);
            foreach (OneParticle one in mParticle.particles)
            {
                // lineV is half the size along the rotation angle. refV is the perpendicular from
                // crossing with +z, scaled to half the size. For rotation 0 and size 2: lineV is
                // (1,0) and refV is (0,-1), so the corners are (1,-1), (-1,-1), (-1,1) and (1,1)
                // around the particle position.
                float cos = Mathf.Cos(one.rotation);
                float sin = Mathf.Sin(one.rotation);
                cos *= one.size * 0.5f;
                sin *= one.size * 0.5f;

                //------ get the gen-line by matrix --------//
                Vector3 lineV = new Vector3(cos, sin, 0);
                
                Vector3 refV = Vector3.Cross(lineV, new Vector3(0, 0, 1));
                refV.Normalize();
                refV *= (one.size * 0.5f);

                Vector3 begin ;
                Vector3 end;

                begin = refV + lineV;
                end = refV - lineV;

                verts.Add(new Vector3(begin.x + one.position.x, begin.y + one.position.y));
                verts.Add(new Vector3(end.x + one.position.x, end.y + one.position.y));

                verts.Add(new Vector3(-begin.x + one.position.x, -begin.y + one.position.y));
                verts.Add(new Vector3(-end.x + one.position.x, -end.y + one.position.y));

                //------------ uv --------------------//


                uvs.Add(v2); uvs.Add(v0); uvs.Add(v3); uvs.Add(v1);
      

                //-------------- color --------------//
                
                cols.Add(color);
                cols.Add(color);
                cols.Add(color);
                cols.Add(color);
            }
        }

        
    }

   
}
