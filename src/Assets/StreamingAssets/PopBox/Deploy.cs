/*
 * Holds the settings for one popup box: notices, title, countdown, button layout, button texts and
 * the two callbacks. A caller fills one in and passes it to the popup manager; PartnerInfoBoard,
 * for example, sets a centre notice, horizontal buttons, input blocking and m_Function2. Clear
 * restores every field to the same value its initializer gives, so a reused instance behaves like
 * a new one.
 */
using UnityEngine;

public class Deploy
{
	public bool m_bIsShowNotNotice = false;                              //是否显示口头通知
	public bool m_bIsFoibidOtherOperate = false;                         //在Popbox弹起的时候,是否要禁止其他操作
	public bool m_bIsNeedTime = false;                                   //是否需要倒计时
	public int m_iTimeSpan = 0;                                          //倒计时的时间
	public EMTIMEDIR m_eTimeDir = EMTIMEDIR.DIR_DOWN;                    //时间显示方向
	public string m_sTimeOtheText = string.Empty;                        //时间显示后面的文字,如果没有可以不赋值
	
	public string m_sTitle = string.Empty;                               //面板标题
	public string m_sCenterNotice = string.Empty;                        //中间位置的通知
	public string m_sLeftNotice = string.Empty;                          //左边位置的通知

	public int m_iButtonWordCnt =2;                                      //按钮上有几个字
	public EMPOPBOXBUTTONDIR m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_VERTICAL;  //按钮的方向
	
	public string m_sButText1 = string.Empty;                            //按钮上的文字1
	public string m_sButText2 = string.Empty;                            //按钮上的文字2
	
	/// <summary>
	/// Button callbacks. m_Function2 receives a bool, as the confirm handler in PartnerInfoBoard
	/// shows.
	/// </summary>
	public Func1 m_Function1 = null;
	public Func2 m_Function2 = null;
	
	public bool m_bChongZhiAnimation = false;
	
	/// <summary>
	/// Both flags default to true, both here and after Clear.
	/// </summary>
	public bool m_needXBtn = true;
	public bool m_needCenterBtn = true;

	public void Clear () 
	{
		m_bIsShowNotNotice = false;
		
		m_bIsFoibidOtherOperate = false;
		
		m_bIsNeedTime = false;
		
		m_iTimeSpan = 0;
		
		m_sTimeOtheText = string.Empty;
		m_eTimeDir = EMTIMEDIR.DIR_DOWN;  //时间显示方向
		
		m_sTitle = string.Empty;
		m_sCenterNotice = string.Empty;
		m_sLeftNotice = string.Empty;
		
		m_iButtonWordCnt = 2;
		m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_VERTICAL;
		
		m_sButText1 = string.Empty;
		m_sButText2 = string.Empty;
		
		m_Function1 = null;
		m_Function2 = null;
		
		m_bChongZhiAnimation = false;
		
		m_needXBtn = true;
		m_needCenterBtn = true;
	}
}
