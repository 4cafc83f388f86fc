/*
 * Plain pair of a monster id and a number, with no behavior.
 */
using UnityEngine;

public class COtherMonster
{
	public int MonsterID;
	public int Number;
}
