/*
 * Plain field holder for a position, two animation names, a scale and an id that defaults to 1.
 */
using UnityEngine;
using net_protocol;
public class CNpcInfo
{
	public Vector3 Pos;
	public string Anim1;
	public string Anim2;
    public float Scale;
	public long ID = 1;
}
