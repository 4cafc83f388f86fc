/*
 * Pairs a display name with a Unity Color; the constructor sets both fields.
 */
using UnityEngine;

public class CColorInfo
{
    public string name;
    public Color color;
    public CColorInfo(string _name, Color _color)
    {
        name = _name;
        color = _color;
    }
}
