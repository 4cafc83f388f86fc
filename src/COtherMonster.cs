using UnityEngine;
using GCGame.Table;

public class COtherMonster
{
	public int MonsterID;
	public int Number;
}
