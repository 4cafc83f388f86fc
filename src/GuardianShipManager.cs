/*
 * Reads the escort map from three tables and hands it out as points. The convoy way table is split
 * into three routes by its Way column, the birth table gives each convoy start with its route
 * number, and row 1 of the convoy table gives the flag and castle points. Routes and birth points
 * are built on first use and kept; the two points are parsed again on each read.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The escort map: the dots of the three routes (convoy way table: Way 0-2, PosX, PosY, Angle),
/// where the convoys set out (convoy birth table: Way, PosX, PosY) and the flag and castle places
/// (convoy table row 1: FlagPos and CastlePos as "x,y").
/// </summary>
public class GuardianShipManager
{
    /// <summary>
    /// One list per route, where the index is the Way value 0-2; it stays null until a path is
    /// first asked for.
    /// </summary>
    private List<PosAndAngle>[] m_Paths;
    private List<BirthPoint> m_BirthPoints;

    public GuardianShipManager()
    {
    }

    public List<PosAndAngle> PathZero
    {
        get { return GetPath(0); }
    }

    public List<PosAndAngle> PathOne
    {
        get { return GetPath(1); }
    }

    public List<PosAndAngle> PathTwo
    {
        get { return GetPath(2); }
    }

    public List<BirthPoint> BirthPoints
    {
        get
        {
            // Built once: a missing birth table leaves an empty list that is kept and never read
            // again.
            if (m_BirthPoints == null)
            {
                m_BirthPoints = new List<BirthPoint>();
                WDBData data = CDataMgr.ConvoyBirth;
                int count = data == null ? 0 : data.GetRecordCount();
                for (int i = 0; i < count; i++)
                {
                    WDBSheetLine line = data.GetDataByNumber(i);
                    BirthPoint point = new BirthPoint();
                    point.wayNumber = ReadInt(data, line, "Way");
                    point.pos = new Vector3(ReadInt(data, line, "PosX"), ReadInt(data, line, "PosY"), 0f);
                    m_BirthPoints.Add(point);
                }
            }
            return m_BirthPoints;
        }
    }

    public Vector3 RedFlagPoint
    {
        get { return ReadPoint("FlagPos"); }
    }

    public Vector3 CastlePoint
    {
        get { return ReadPoint("CastlePos"); }
    }

    private List<PosAndAngle> GetPath(int way)
    {
        if (m_Paths == null)
        {
            // All three routes are filled in one pass, in table row order, whichever route was
            // asked for.
            m_Paths = new List<PosAndAngle>[] { new List<PosAndAngle>(), new List<PosAndAngle>(), new List<PosAndAngle>() };
            WDBData data = CDataMgr.ConvoyWay;
            int count = data == null ? 0 : data.GetRecordCount();
            for (int i = 0; i < count; i++)
            {
                WDBSheetLine line = data.GetDataByNumber(i);
                int lineWay = ReadInt(data, line, "Way");
                // Rows whose Way is outside 0-2 belong to no route and are dropped.
                if (lineWay < 0 || lineWay >= m_Paths.Length)
                {
                    continue;
                }
                PosAndAngle dot = new PosAndAngle();
                dot.pos = new Vector3(ReadInt(data, line, "PosX"), ReadInt(data, line, "PosY"), 0f);
                dot.rotaion = new Vector3(0f, 0f, ReadInt(data, line, "Angle"));
                m_Paths[lineWay].Add(dot);
            }
        }
        return m_Paths[way];
    }

    /// <summary>
    /// A header the table lacks reads as 0, so a table without Angle gives unrotated dots instead
    /// of an error.
    /// </summary>
    private static int ReadInt(WDBData data, WDBSheetLine line, string header)
    {
        int column;
        if (!data.GetFieldByName(header, out column))
        {
            return 0;
        }
        return line.GetData<int>(column);
    }

    private static Vector3 ReadPoint(string header)
    {
        // Row 1 of the convoy table is read; a missing table or an empty cell gives the origin.
        string text = CDataMgr.Convoy == null ? null : CDataMgr.Convoy.GetData<string>(1, header);
        if (string.IsNullOrEmpty(text))
        {
            return Vector3.zero;
        }
        // Parsed with the invariant culture, so "12.5,-3" gives (12.5, -3, 0) whatever the device
        // locale.
        string[] xy = text.Split(',');
        return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f);
    }
}
