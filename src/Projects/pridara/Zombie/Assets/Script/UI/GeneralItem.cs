/*
 * A general's head on the general board: the setters show its breakthrough grade, a count label
 * and three status marks, and a click goes to whichever of the breakthrough board, the SanGong
 * board or the general board is open, checked in that order, so the breakthrough board wins when
 * both others are open too.
 */
using UnityEngine;

// 将领面板上的一个武将头像(列表与出战栏)
public class GeneralItem : MonoBehaviour
{
	public int m_iGeneralId;
	public int m_iIndex;		// 出战栏位置
	public EM_GeneralState m_eZhaoMuState;

	public UISprite m_sprHead;
	public UISprite m_sprSelect;
	public UISprite m_sprYiChuZhan;
	public UISprite m_sprYuHua;
	public UISprite m_sprHuFa;
	public UISprite m_sprPinJie;
	public UILabel m_lblNum;

	int mPinJie = 0;
	public int m_iPinJie
	{
		get { return mPinJie; }
		set
		{
			mPinJie = value;
			// Grade 0 hides the picture through alpha but still sets the sprite name, here
			// "pinjie0".
			m_sprPinJie.alpha = mPinJie == 0 ? 0 : 1;
			m_sprPinJie.spriteName = GetPinJiePicName(mPinJie);
		}
	}

	// 兵魂的实际数量，破神选中兵魂时显示的是剩余数量
	public int m_iSoulNum
	{
		get { return GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[m_iGeneralId].m_iCurGeneralSoulCnt; }
	}

	public static string GetPinJiePicName(int pinjie)
	{
		return "pinjie" + pinjie;
	}

	// type 0: 兵魂数量, 1: 突破等级
	public void SetNum(int type, int num)
	{
		if (type == 1)
		{
			// With type 1, num 3 shows "+3", and 0 or below shows nothing; any other type, not
			// only 0, shows the plain number.
			m_lblNum.text = num > 0 ? "+" + num : string.Empty;
		}
		else
		{
			m_lblNum.text = num.ToString();
		}
	}

	public void SetPartnerState(byte isArrange, byte isYuHua, byte isHuFa)
	{
		// A mark shows only for exactly 1; any other byte hides it.
		m_sprYiChuZhan.alpha = isArrange == 1 ? 1 : 0;
		m_sprYuHua.alpha = isYuHua == 1 ? 1 : 0;
		m_sprHuFa.alpha = isHuFa == 1 ? 1 : 0;
	}

	void OnClick()
	{
		if (BreakThroughManager.Get().m_isOpen)
		{
			BreakThroughManager.Get().ChooseSrcGeneral(this);
		}
		else if (SanGongManager.Get().m_isOpen)
		{
			SanGongManager.Get().m_SanGongBroad.SetRightTargetIndex(m_iGeneralId);
		}
		else
		{
			GeneralManager.Get().m_Broad.SetSelectObj(this);
		}
	}
}
