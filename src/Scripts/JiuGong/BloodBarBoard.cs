/*
 * Holds five bar-template transforms and, in Awake, hands itself to BloodBarBoardManager so other
 * code can reach them.
 */
using UnityEngine;

public class BloodBarBoard : MonoBehaviour {

	
	public Transform m_Large;
	public Transform m_Normal;
	public Transform m_Blue;
	public Transform m_Vip;
	public Transform m_Npc;
	
	// Use this for initialization
	void Awake () 
	{
		BloodBarBoardManager.Get().m_Board = this;
	}
}
