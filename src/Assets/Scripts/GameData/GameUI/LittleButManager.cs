/*
 * Keeps one LittleButton per TYPE and lays the visible ones out in a row.
 */
using UnityEngine;
using System.Collections.Generic;

public class LittleButManager : UIBase {

	public enum TYPE : int
	{
		TYPE_SKY = 0,
		TYPE_HELL = 1,
		TYPE_XIANG = 2,
		TYPE_DOU = 3,
		TYPE_FRIEND = 4,
		TYPE_EMAIL = 5,
		TYPE_LUN1 = 6,
		TYPE_LUN2 = 7
	}
	
	private	static	LittleButManager			m_Manager;
	
	private	Dictionary<TYPE, LittleButton>	m_DicList = new Dictionary<TYPE, LittleButton>();
	
	public static LittleButManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new LittleButManager();
		}
		return m_Manager;
	}
	
	public void Init()
	{
		// Stamps each registered button with the key it was added under.
		foreach (TYPE Type in m_DicList.Keys)
		{
			m_DicList[Type].m_eType = Type;
		}
	}
	
	public override void Update()
	{
	
	}
	
	public void Add(TYPE type, LittleButton item)
	{
		// Dictionary.Add throws if this type is already registered.
		m_DicList.Add(type, item);
	}
	
	public void UpdatePosition()
	{
		int i = 0;
		foreach (TYPE Type in m_DicList.Keys)
		{
			if (m_DicList[Type] == null)
			{
				return;
			}
			
			if (m_DicList[Type].gameObject.active)
			{
				// Visible buttons are placed 50 apart from x = 263 at y = 138, so the third
				// visible one sits at x = 363. Hidden buttons take no slot, and a null entry stops
				// the layout at that point.
				m_DicList[Type].transform.localPosition = new Vector3((float)263 + (i * 50), 138f, 0f);
				i++;
			}
		}
	}
}
