/*
 * A queued command that returns FAIL each Tick until PathFind reports IsCanFind, then calls
 * m_FindFunc if set and completes.
 */
using UnityEngine;

public class PathFindCommond : Commond
{
	public FindFunc		m_FindFunc;

	public PathFindCommond(FindFunc func)
	{
		m_CommondType = COMMOND_TYPE.PATH_FIND;
		m_FindFunc = func;
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (PathFind.Get().IsCanFind()) {
			if (m_FindFunc != null) {
				m_FindFunc();
			}
			return COMMOND_EXC_TYPE.EXC_TYPE_OK;
		}
		else {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
	}
}
