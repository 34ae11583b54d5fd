/*
 * Manages a challenge board and its sub-panels, plus the player and enemy counts shown in its
 * score. If the board isn't loaded yet, ShowDingXiang, ShowTZTiShi and ShowTZhaoHuan each store a
 * callback in m_Func (itself, or LoadOk) and call Show(false). The load then runs that callback
 * once the board exists. ResetCnt sets the player side to the arranged partners plus one and the
 * enemy side to one.
 */
using UnityEngine;

public class ChallengeSingleManager : UIBase
{
	public ChallengeSingleManager()
	{
	}

	public int MeTotalCnt
	{
		get
		{
			return GameMain.m_sGameMain.m_Me.m_Data.ArrangePartnerCnt + 1;
		}
	}

	public int m_iEnemyTotalCnt
	{
		get
		{
			return this.enemyTotalCnt;
		}
		set
		{
			// Setting the total also resets the current enemy count to the same value.
			this.m_iCurEnemyCnt = (this.enemyTotalCnt = value);
		}
	}

	public static ChallengeSingleManager Get()
	{
		if (ChallengeSingleManager.m_Manager == null)
		{
			ChallengeSingleManager.m_Manager = new ChallengeSingleManager();
			ChallengeSingleManager.m_Manager.Init();
		}
		return ChallengeSingleManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "ChallengeSingleManager";
		base.m_SrcName = "ChallengeSingleBoard";
		new PriorityUI(this, PriorityType.PRIOR_CHALLENGESINGLE, WeightType.WEIGHT_ONE, false);
	}

	public void ResetCnt()
	{
		// For example, 2 arranged partners gives 3 on the player side against 1 enemy.
		this.m_iEnemyTotalCnt = 1;
		this.m_iCurMeCnt = this.MeTotalCnt;
	}

	public override void Show(bool isShow)
	{
		this.PrioritySet(isShow);
		// m_Func reaches EUI only with this first load request; later calls just toggle the board.
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(this.m_SrcName, this.m_Func, true);
		}
		if (this.m_Board != null)
		{
			this.m_Board.gameObject.SetActiveRecursively(isShow);
			if (this.m_Board.m_TZZhaoHuan != null)
			{
				this.m_Board.m_TZZhaoHuan.Show(isShow);
			}
		}
	}

	/// <summary>
	/// Load callback for a deferred ShowTZTiShi: replays it with the stored guid and name, and
	/// always shows it.
	/// </summary>
	private void LoadOk(bool iss)
	{
		this.ShowTZTiShi(true, this.m_guid, this.m_tzName);
	}

	public void ShowDingXiang(bool isShow)
	{
		if (this.m_Board == null)
		{
			this.m_Func = new EUISectionFunc(this.ShowDingXiang);
			this.Show(false);
			return;
		}
		if (this.m_Board.m_TZDingXiang != null)
		{
			this.m_Board.m_TZDingXiang.Show(isShow);
		}
	}

	public void ShowTZTiShi(bool isShow, long guid, string tzName)
	{
		if (this.m_Board == null)
		{
			this.m_guid = guid;
			this.m_tzName = tzName;
			this.m_Func = new EUISectionFunc(this.LoadOk);
			this.Show(false);
			return;
		}
		if (this.m_Board.m_TZTishi != null)
		{
			this.m_Board.m_TZTishi.Show(isShow, guid, tzName);
		}
	}

	public void ShowTZOver(bool isShow, int type, int money)
	{
		// Without a loaded board the call is dropped, unlike the other sub-panel calls.
		if (this.m_Board == null)
		{
			return;
		}
		if (this.m_Board.m_TZOver != null)
		{
			this.m_Board.m_TZOver.Show(isShow, type, money);
		}
	}

	public void ShowTZhaoHuan(bool isShow)
	{
		if (this.m_Board == null)
		{
			this.m_Func = new EUISectionFunc(this.ShowTZhaoHuan);
			this.Show(false);
			return;
		}
		if (this.m_Board.m_TZZhaoHuan != null)
		{
			this.m_Board.m_TZZhaoHuan.Show(isShow);
		}
	}

	public void SetScore()
	{
		if (this.m_Board != null && this.m_Board.m_TZZhaoHuan != null)
		{
			this.m_Board.m_TZZhaoHuan.Score(this.m_iCurMeCnt, this.m_iCurEnemyCnt);
		}
	}

	public void EnterCD(int cd)
	{
		if (this.m_Board != null && this.m_Board.m_TZZhaoHuan != null)
		{
			this.m_Board.m_TZZhaoHuan.CDBegin(cd);
		}
	}

	private static ChallengeSingleManager m_Manager;

	public ChallengeSingleBoard m_Board;

	private EUISectionFunc m_Func;

	private long m_guid;

	private string m_tzName;

	public int m_iCurMeCnt;

	public int m_iCurEnemyCnt;

	private int enemyTotalCnt = 1;
}
