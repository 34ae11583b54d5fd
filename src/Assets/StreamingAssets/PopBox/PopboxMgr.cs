/*
 * Lazily created singleton holding the list in which every PopboxBase adds itself on Awake.
 */
using UnityEngine;
using System.Collections;

public class PopboxMgr
{
    private static PopboxMgr m_Mgr = null;
     
	public ArrayList m_List = new ArrayList();
    
	private PopboxMgr()
    {
        
    }
    
	public static PopboxMgr Get()
    {
        if (m_Mgr == null)
        {
            m_Mgr = new PopboxMgr();
        }
        return m_Mgr;
    }
    
}
