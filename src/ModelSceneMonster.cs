using System;

/// <summary>
/// One entry of a scene wave read from the scene JSON: what to place ("monster", "cross" or
/// "trap"), how many, where and how it enters. The id may list several ids joined by '*', which
/// the spawned copies take in turn.
/// </summary>
public class ModelSceneMonster
{
    public string type = "monster";
    public int num;
    public int location;
    public int row_count;
    public int column_count;
    public int enter_scene;
    public int out_scene;
    public int next_scene;
    public int dialog;
    public float dis;

    private int[] m_iIds = new int[0];
    private int m_iTotal;
    private int m_iIdOffset;

    public ModelSceneMonster()
    {
    }

    public void ParseJSON(JSONObject json)
    {
        if (json == null)
        {
            return;
        }
        type = json.ContainsKey("type") ? json["type"].ToString() : "monster";
        num = ReadInt(json, "num");
        location = ReadInt(json, "location");
        row_count = ReadInt(json, "row_count");
        column_count = ReadInt(json, "column_count");
        enter_scene = ReadInt(json, "enter_scene");
        out_scene = ReadInt(json, "out_scene");
        next_scene = ReadInt(json, "next_scene");
        dialog = ReadInt(json, "dialog");
        dis = json.ContainsKey("dis") ? Convert.ToSingle(json["dis"]) : 0f;

        string ids = json.ContainsKey("id") ? json["id"].ToString() : string.Empty;
        string[] parts = ids.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
        m_iIds = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            m_iIds[i] = Convert.ToInt32(parts[i]);
        }
        m_iTotal = num;
        m_iIdOffset = 0;
    }

    /// <summary>
    /// The id of the next copy to place: the ids are used in turn as num counts down, e.g. "101*102"
    /// with num 3 gives 101, 102, 101. 0 when the entry has no id.
    /// </summary>
    public int GetId()
    {
        if (m_iIds.Length == 0)
        {
            return 0;
        }
        return m_iIds[Index(m_iTotal - num + m_iIdOffset)];
    }

    /// <summary>
    /// A copy of modelId was placed elsewhere (and num already counted down): the turn continues
    /// with the id after it.
    /// </summary>
    public void UpdateIdIndex(int modelId)
    {
        int pos = Array.IndexOf(m_iIds, modelId);
        if (pos >= 0)
        {
            m_iIdOffset = pos + 1 - (m_iTotal - num);
        }
    }

    private int Index(int value)
    {
        int count = m_iIds.Length;
        return ((value % count) + count) % count;
    }

    private static int ReadInt(JSONObject json, string key)
    {
        if (!json.ContainsKey(key) || json[key] == null)
        {
            return 0;
        }
        return Convert.ToInt32(json[key]);
    }
}
