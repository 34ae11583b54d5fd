/*
 * Announcement entries with priority, text and count, plus play flag and interval.
 */
using System.Collections.Generic;

public class AfficheAttr
{
	public int priority;
	
	public string text = string.Empty;
	
	public int count = 2;
}
public class AfficheData
{
	public bool m_bPlay;

	public List<AfficheAttr> m_affAttrList = new List<AfficheAttr>();

	public float interval =2f;
}
