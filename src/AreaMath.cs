using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hit-area tests of the battle. An attack area (AttackAreas table: Id, Width, Height, X_Dis,
/// Y_Dis) is a box Width long and Height deep, shifted X_Dis ahead in the attack direction and
/// Y_Dis up from the bullet; a target is hit when its collider box overlaps it.
/// </summary>
public class AreaMath
{
    private class Area
    {
        public float width;
        public float height;
        public float xDis;
        public float yDis;
    }

    private Dictionary<int, Area> m_dAreas = new Dictionary<int, Area>();

    public AreaMath()
    {
    }

    public void loadConfig()
    {
        m_dAreas.Clear();
        WDBData data = CDataMgr.AttackAreas;
        if (data == null)
        {
            return;
        }
        int idColumn;
        int widthColumn;
        int heightColumn;
        int xColumn;
        int yColumn;
        data.GetFieldByName("Id", out idColumn);
        bool hasWidth = data.GetFieldByName("Width", out widthColumn);
        bool hasHeight = data.GetFieldByName("Height", out heightColumn);
        bool hasX = data.GetFieldByName("X_Dis", out xColumn);
        bool hasY = data.GetFieldByName("Y_Dis", out yColumn);
        for (int i = 0; i < data.GetRecordCount(); i++)
        {
            WDBSheetLine line = data.GetDataByNumber(i);
            if (line == null)
            {
                continue;
            }
            Area area = new Area();
            area.width = hasWidth ? line.GetData<float>(widthColumn) : 0f;
            area.height = hasHeight ? line.GetData<float>(heightColumn) : 0f;
            area.xDis = hasX ? line.GetData<float>(xColumn) : 0f;
            area.yDis = hasY ? line.GetData<float>(yColumn) : 0f;
            m_dAreas[line.GetData<int>(idColumn)] = area;
        }
    }

    /// <summary>
    /// Whether a target standing at target with a collider of colliderWidth by colliderHeight is in
    /// area areaId of a bullet at center facing dir (1 right, -1 left). An unknown area hits only
    /// what stands on the bullet's own point.
    /// </summary>
    public bool JudgeArea(int areaId, int dir, Vector3 center, Vector3 target, int colliderWidth, int colliderHeight)
    {
        Area area;
        if (!m_dAreas.TryGetValue(areaId, out area))
        {
            area = new Area();
        }
        float areaX = center.x + (dir < 0 ? -area.xDis : area.xDis);
        float areaY = center.y + area.yDis;
        return Mathf.Abs(target.x - areaX) <= (area.width + colliderWidth) / 2f
            && Mathf.Abs(target.y - areaY) <= (area.height + colliderHeight) / 2f;
    }

    /// <summary>
    /// Whether target is inside the box that starts at position and reaches width ahead in dir,
    /// height / 2 up and down.
    /// </summary>
    public bool JudgeRectangle(float width, float height, int dir, Vector3 position, Vector3 target)
    {
        float ahead = (target.x - position.x) * (dir < 0 ? -1f : 1f);
        return ahead >= 0f && ahead <= width && Mathf.Abs(target.y - position.y) <= height / 2f;
    }

    /// <summary>
    /// Ground distance of two points, ignoring depth (z).
    /// </summary>
    public static float getDis(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;
        float dy = a.y - b.y;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }
}
