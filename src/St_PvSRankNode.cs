/*
 * Plain data record for a rank node: ids, kind, orientation, position, scale, order and related
 * ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class St_PvsRankNode {
	public int Id;
	public int Kind;
	public bool bVertical;
	public Vector3 Pos;
	public Vector3 Scal;
	public int RankOrder;
	public int batTp;
	public List<int> Relates = new List<int>();
}
