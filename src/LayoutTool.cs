/*
 * Converts pixel layout values into fractions of the screen and draws textures scaled by
 * CameraSetting.m_UIScale, using either immediate-mode GUI calls or raw GL quads.
 */
using UnityEngine;

public class LayoutTool {

    /// <summary>
    /// The flags are applied in the order top, left, right, bottom, so right overrides left and
    /// bottom overrides top. For example, Layout_right with x 100 on an 800-pixel-wide screen gives
    /// 0.875.
    /// </summary>
    static Vector2 GetPosition(LayoutType type,int x,int y)
    {
        Vector2 pos = new Vector2(x, y);
        if ((type & LayoutType.Layout_top) != 0)
        {
            pos.y = pos.y / Screen.height;
        }
        if ((type & LayoutType.Layout_left) != 0)
        {
            pos.x = pos.x / Screen.width;
        }
        if ((type & LayoutType.Layout_right) != 0)
        {
            pos.x = (Screen.width - pos.x) / Screen.width;
        }
        if ((type & LayoutType.Layout_bottom) != 0)
        {
            pos.y = (Screen.height - pos.y) / Screen.height;
        }
        return pos;
    }
    /// <summary>
    /// Returns the centre of a scaled w by h box as screen fractions, and a type of 0 gives the
    /// screen centre. For example, Layout_top with y 10, h 20, scale 1 and height 600 gives
    /// (600-10-10)/600, about 0.967. An axis with no matching flag stays 0.
    /// </summary>
    public static Vector2 GetPositionf(LayoutType type, int x, int y,int w,int h)
    {
        Vector2 pos = Vector2.zero;

		float nx = x * CameraSetting.m_UIScale;
		float ny = y * CameraSetting.m_UIScale;
		float nw = w * CameraSetting.m_UIScale;
		float nh = h * CameraSetting.m_UIScale;

        if (type == 0)
        {
            pos.x = 0.5f;
            pos.y = 0.5f;
            return pos;
        }
        if ((type & LayoutType.Layout_top) != 0)
        {
            pos.y = Screen.height - ny - nh/2;
            pos.y = pos.y / Screen.height;
        }
        if ((type & LayoutType.Layout_left) != 0)
        {
            pos.x = nx + nw / 2;
            pos.x = pos.x/ Screen.width;
        }
        if ((type & LayoutType.Layout_right) != 0)
        {
            pos.x = Screen.width - nx - nw/2;
            pos.x = pos.x/Screen.width;
        }
        if ((type & LayoutType.Layout_bottom) != 0)
        {
            pos.y = ny + nh / 2;
            pos.y = pos.y / Screen.height;
        }
        return pos;
    }
    /// <summary>
    /// Draws the texture at UI scale, centred on (x, y).
    /// </summary>
    public static void DrawTexture(float x, float y, Texture texture)
    {
		float fw = texture.width * CameraSetting.m_UIScale;
		float fh = texture.height * CameraSetting.m_UIScale;
        GUI.DrawTexture(new Rect(x - fw / 2, y - fh / 2, fw, fh), texture);
    }

	public static void DrawMaterialTexture(Material m, float x, float y, float w, float h,float a)
	{
		// x and y are taken as screen fractions, since the half-size is divided by the screen
		// dimensions. The material's _CullOff is set to a before pass 0 draws the quad.
		float nw = w * CameraSetting.m_UIScale/ Screen.width / 2;
		float nh = h * CameraSetting.m_UIScale / Screen.height / 2;
		float left = x - nw;
		float top = y - nh;
		float right = x + nw;
		float bottom = y + nh;

		m.SetFloat("_CullOff", a);
		m.SetPass(0);
		GL.Begin(GL.QUADS);

		GL.TexCoord2(0, 0);
		GL.Vertex3(left, top, 0);
		GL.TexCoord2(1, 0);
		GL.Vertex3(left, bottom, 0);
		GL.TexCoord2(1, 1);
		GL.Vertex3(right, bottom, 0);
		GL.TexCoord2(0, 1);
		GL.Vertex3(right, top, 0);
		GL.End();
	}



    public static void DrawScaleTexture(Texture t,float x, float y ,float offx, float offy, float r)
    {
        // GUI.matrix is saved and then restored, so the scaling around (x, y) affects only this
        // draw.
        Matrix4x4 mat = GUI.matrix;
        GUIUtility.ScaleAroundPivot(new Vector2(r,r),new Vector2(x,y));
		GUI.DrawTexture(new Rect(x - offx * CameraSetting.m_UIScale, y - offy * CameraSetting.m_UIScale, t.width * CameraSetting.m_UIScale, t.height * CameraSetting.m_UIScale), t);
        GUI.matrix = mat;
    }
    public static void DrawRotateTexture(Texture t, int x, int y, int offx, int offy,float angle)
    {
        Matrix4x4 mat = GUI.matrix;
        // The angle is in degrees around (x, y). Restoring the matrix afterwards keeps later GUI
        // draws unrotated.
        GUIUtility.RotateAroundPivot(angle,new Vector2(x,y));
		GUI.DrawTexture(new Rect(x - offx * CameraSetting.m_UIScale, y - offy * CameraSetting.m_UIScale, t.width * CameraSetting.m_UIScale, t.height * CameraSetting.m_UIScale), t);
        GUI.matrix = mat;
    }
}
