/*
 * Registers this board with RoadToWestBoardManager on Awake and adds that manager to GameUI's game
 * list.
 */
using UnityEngine;

public class RoadToWestBoard : MonoBehaviour
{
	public Transform mDayButton;
	public Transform mCondition;
	public Transform mTaken;
	public Transform mClose;
	public Transform mItem;
	public Transform mCommon;
	public Transform mCurrentDay;

	void Awake()
	{
		RoadToWestBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(RoadToWestBoardManager.Get());
	}
}
