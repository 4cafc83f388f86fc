using UnityEngine;

/// <summary>
/// One row of the item table: what every item of this id has in common (name, icon, quality,
/// function, price).
/// </summary>
public class CItemProto : DBProtoBase
{
    /// <summary>
    /// Indexed by item quality: 2 white, 3 green, 4 blue, 5 purple, 6 gold.
    /// </summary>
    public static readonly Color[] QualityColor = new Color[]
    {
        Color.white,
        Color.white,
        Color.white,
        new Color(0f, 1f, 0f, 1f),
        new Color(0f, 0.6f, 1f, 1f),
        new Color(0.8f, 0.2f, 1f, 1f),
        new Color(1f, 0.8f, 0f, 1f),
    };

    /// <summary>
    /// The same colours as NGUI colour tags, used as "[" + QuanlityColorString[q] + "]name[-]".
    /// </summary>
    public static readonly string[] QuanlityColorString = new string[]
    {
        "ffffff",
        "ffffff",
        "ffffff",
        "00ff00",
        "0099ff",
        "cc33ff",
        "ffcc00",
    };

    int m_nID;

    public CItemProto()
    {
    }

    /// <summary>
    /// False when the item table is missing or has no row with this id.
    /// </summary>
    public bool Init(int id)
    {
        m_nID = id;
        return InitDB(id, CDataMgr.Item);
    }

    public int GetID()
    {
        return m_nID;
    }

    public string GetName()
    {
        return GetData<string>(CItemTableField.ItemName);
    }

    public string GetDesc()
    {
        return GetData<string>(CItemTableField.ItemDesc);
    }

    public string GetIcon()
    {
        return GetData<string>(CItemTableField.Icon);
    }

    public int GetFunction()
    {
        return GetData<int>(CItemTableField.Function);
    }

    public int GetQuality()
    {
        return GetData<int>(CItemTableField.Quality);
    }

    public int GetPrice()
    {
        return GetData<int>(CItemTableField.Price);
    }

    /// <summary>
    /// A quality outside the table shows white.
    /// </summary>
    public Color GetQuatityColor()
    {
        int quality = GetQuality();
        if (quality < 0 || quality >= QualityColor.Length)
            return Color.white;
        return QualityColor[quality];
    }

    public string GetColorName()
    {
        int quality = GetQuality();
        string color = (quality < 0 || quality >= QuanlityColorString.Length) ? QuanlityColorString[0] : QuanlityColorString[quality];
        return string.Format("[{0}]{1}[-]", color, GetName());
    }
}
