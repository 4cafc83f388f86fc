/*
 * A map cell that shows a stone texture and reports clicks to a handler with its hole id and
 * scale. SetData binds the id and handler and disables the collider until RefreshData supplies a
 * positive stone id. RefreshData builds a new material for each texture it loads and clears the
 * material when the texture name is empty. OnDestroy drops the material and sprite references.
 */
using UnityEngine;

public class MineCell : MonoBehaviour
{
    public delegate void OnClickHandle(int index,Vector3 scale);

    public UITexture sprite;
    /// <summary>
    /// 地图id
    /// </summary>
    public int HoleId;
    /// <summary>
    /// 石头id
    /// </summary>
    public int StoneId;

    Vector3 mScale;


    OnClickHandle mHandle = null;

    public Vector3 Scale
    {
        get
        {
            return mScale;
        }
    } 

    void OnDestroy()
    {
        if (sprite != null && sprite.material != null)
        {
            sprite.material = null;
            sprite = null;
        }
    }

    /// <summary>
    /// 初始化金矿数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="handle"></param>
    public void SetData(int id,OnClickHandle handle)
    {
        HoleId = id;
        mHandle = handle;
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="stone"></param>
    /// <param name="scale"></param>
    /// <param name="tex"></param>
    public void RefreshData(int stone,Vector3 scale,string tex)
    {
        
        StoneId = stone;
        // The scale is stored even when there is no texture, but it is applied to the sprite only
        // on the texture path.
        mScale = scale;
        //碰撞器
        gameObject.GetComponent<BoxCollider>().enabled = true;
        // A stone id of 0 or less leaves the cell unclickable.
        if (StoneId <= 0)
        {
            //碰撞器
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        if (!string.IsNullOrEmpty(tex))
        {
            //构建一个新材质
            Shader it = Shader.Find("Unlit/Transparent Colored");
            // A new Material is created on each call that has a texture and replaces the previous
            // one.
            Material newmaterial = new Material(it);
            //给材质的纹理赋值
            sprite.material = newmaterial;
            
            
            sprite.material.mainTexture = (Texture)sprite.AysnLoadTex("Textures/UITexture/GVG/"+tex,".png");
            sprite.depth = 10;
            sprite.transform.localScale = scale;
        }
        else
        {
            if (sprite.material != null)
            {
                sprite.material.mainTexture = null;
                sprite.material = null;
            }
        }
        
    }
    /// <summary>
    /// 激活碰撞器
    /// </summary>
    /// <param name="bActive"></param>
    public void SetActive(bool bActive)
    {
        gameObject.GetComponent<BoxCollider>().enabled = bActive;
    }

    /// <summary>
    /// Clicks with no handler set are ignored.
    /// </summary>
    void OnClick()
    {
        if (mHandle != null)
        {
            mHandle(HoleId,Scale);
        }
    }
}
