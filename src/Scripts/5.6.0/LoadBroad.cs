/*
 * Registers itself with LoadManager when Start runs.
 */
using UnityEngine;

public class LoadBroad : MonoBehaviour
{
	//成员

	//构造函数
	void Start()
	{
		LoadManager.Get().m_loadBroad = this;
	}
}
