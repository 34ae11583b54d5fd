/*
 * Holds the settings of one guide step as plain public fields and lets an instance be reset for
 * reuse. GuideSets carries group and index numbers, positions, scales, text strings and flags.
 * Clear writes every field back to the value its initializer gives, so a cleared instance matches
 * a freshly constructed one. GuideCell declares no members.
 */
using UnityEngine;

public class GuideCell
{
	
}

public class GuideSets
{
	/// <summary>
	/// Group and index both start at 1, not 0, and Clear sets them back to 1.
	/// </summary>
	public int m_iGroup = 1;
	public int m_iIndex = 1;
	public Vector3 m_Pos = Vector3.zero;
	public bool m_bisRay = false;
	
	public bool m_bisForbid = true;
	public bool m_bisOnce = true;
	public int m_iDir = 0;
	public Vector3 m_KuangPos = Vector3.zero;
	/// <summary>
	/// Each scale vector defaults to 100 on x and y and 1 on z, and Clear assigns the same vector
	/// again.
	/// </summary>
	public Vector3 m_KuangScale = new Vector3(100.0f,100.0f,1.0f);
	public string m_sContent =  string.Empty;
	public Vector3 m_ContentPos = Vector3.zero;
	public string m_sTishi1 = string.Empty;
	public string m_sTishi2 = string.Empty;
	public Vector3 m_TiShi1Pos = Vector3.zero;
	public Vector3 m_TiShi2Pos = Vector3.zero;
	public Vector3 m_ShanLiang1Pos = Vector3.zero;
	public Vector3 m_ShanLiang1Scale = new Vector3(100.0f,100.0f,1.0f);
	public Vector3 m_ShanLiang2Pos = Vector3.zero;
	public Vector3 m_ShanLiang2Scale = new Vector3(100.0f,100.0f,1.0f);
	public Vector3 m_ShanLiang3Pos = Vector3.zero;
	public Vector3 m_ShanLiang3Scale = new Vector3(100.0f,100.0f,1.0f);
	public Vector3 m_ShanLiang4Pos = Vector3.zero;
	public Vector3 m_ShanLiang4Scale = new Vector3(100.0f,100.0f,1.0f);
	public bool m_bIsShanlian1 = false;
	public bool m_bIsShanlian2 = false;
	public bool m_bIsShanlian3 = false;
	public bool m_bIsShanlian4 = false;
	
	public bool m_bIsDisposeEvent = true;
	
	/// <summary>
	/// Each assignment here mirrors a field initializer above. A field added to the class without a
	/// matching line here keeps its old value when an instance is cleared and reused.
	/// </summary>
	public void Clear()
	{
		m_iGroup = 1;
		m_iIndex = 1;
		m_Pos =  Vector3.zero;
		m_bisRay = false;
		
		m_bisForbid = true;
		m_bisOnce = true;
		m_iDir = 0;
		m_KuangPos = Vector3.zero;
		m_KuangScale = new Vector3(100.0f,100.0f,1.0f);
		m_sContent =  string.Empty;
		m_ContentPos = Vector3.zero;
		m_sTishi1 = string.Empty;
		m_sTishi2 = string.Empty;
		m_TiShi1Pos = Vector3.zero;
		m_TiShi2Pos = Vector3.zero;
		m_ShanLiang1Pos = Vector3.zero;
		m_ShanLiang1Scale = new Vector3(100.0f,100.0f,1.0f);
		m_ShanLiang2Pos = Vector3.zero;
		m_ShanLiang2Scale = new Vector3(100.0f,100.0f,1.0f);
		m_ShanLiang3Pos = Vector3.zero;
		m_ShanLiang3Scale = new Vector3(100.0f,100.0f,1.0f);
		m_ShanLiang4Pos = Vector3.zero;
		m_ShanLiang4Scale = new Vector3(100.0f,100.0f,1.0f);
		m_bIsShanlian1 = false;
		m_bIsShanlian2 = false;
		m_bIsShanlian3 = false;
		m_bIsShanlian4 = false;
		
		m_bIsDisposeEvent = true;
	}
	
}
