/*
 * Holds the sprites of one equipment set, with lookup by reference or by name; Add and Remove
 * build a new array each time.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;
using Sprite = EasyMotion2D.Sprite;

public class EquipAsset : ScriptableObject {
	public Sprite[] m_Sprites;
	
	public bool Exist(Sprite sp)
	{
		if(m_Sprites != null)
		{
			foreach(Sprite tmp in m_Sprites)
			{
				if(tmp == sp)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	public Sprite Find(string strName)
	{
		if(m_Sprites != null)
		{
			// Returns the first sprite whose name matches exactly, or null if there is none.
			foreach(Sprite sp in m_Sprites)
			{
				if(sp.name == strName)
				{
					return sp;
				}
			}
		}
		
		return null;
	}
	
	public void Remove(Sprite sp)
	{
		if(m_Sprites == null)
			return;
		
		List<Sprite> lstSprites = new List<Sprite>();
		foreach(Sprite item in m_Sprites)
		{
			lstSprites.Add(item);
		}
		
		// Only the first occurrence is removed, and the array is replaced even when nothing
		// matched.
		lstSprites.Remove(sp);
		
		m_Sprites = lstSprites.ToArray();
	}
	
	public void Add(Sprite sp)
	{
		List<Sprite> lstSprites = new List<Sprite>();
		if(m_Sprites != null)
		{
			foreach(Sprite item in m_Sprites)
			{
				lstSprites.Add(item);
			}
		}
		
		lstSprites.Add(sp);
		
		m_Sprites = lstSprites.ToArray();
	}
}
