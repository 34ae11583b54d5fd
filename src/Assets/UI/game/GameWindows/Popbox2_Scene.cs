/*
 * Drives a two-button popup. Start wires up the children, registers with Popbox2Manager, attaches
 * a recharge animation to button 1 and shows the box. Sets clears and refills it from a Deploy,
 * including which label the countdown uses and whether the animation is visible. Update calls the
 * inherited Tick and, during a countdown, writes the remaining time either before str in the left
 * notice or after str in the time label. Either button, or the end-of-time callback, hides the box
 * through the manager; each button then runs its own callback with the checkbox state.
 */
using UnityEngine;
using System.Collections.Generic;

public class Popbox2Broad : PopboxBase
{
	private UILabel m_lblTitle;					//对话框抬头
	private UILabel m_lblCenterNotice;			//对话框中间文字
	private UILabel m_lblLeftNotice;			//倒计时文字左边的文字
	private UILabel m_lblButton1Text;			//按钮1上面的文字
	private UILabel m_lblButton2Text;			//按钮2上面的文字
	private UILabel m_lblTimeText;				//显示在倒计时文字后面的文字
	private GameObject m_goShowIsNotNotice;		//得到是否需要显示选择框
	private GameObject m_goBut1;				//按钮1
	private GameObject m_goBut2;				//按钮2
	private UISprite m_sprButbg1;				//按钮1的精灵
	private UISprite m_sprButbg2;				//按钮2的精灵
	
	private GameObject m_goChongZhiAnimaition;	//充值提示动画
	private bool m_bIsNeedTime;					//是否需要倒计时
	private string str= string.Empty;			//显示时间前的字符
	/// <summary>
	/// Selects which label shows the countdown; Clear resets it to DIR_DOWN and Sets then takes it
	/// from the Deploy.
	/// </summary>
	private EMTIMEDIR m_eTimeDir = EMTIMEDIR.DIR_DOWN;

    public List<UISprite> m_PubList = new List<UISprite>();

	void Start ()
	{
        GameUI.Get().m_GameList.Add(Popbox2Manager.Get());

        m_lblTitle = transform.FindChild("Label(title)").GetComponent<UILabel>();
        m_lblLeftNotice = transform.FindChild("Label(noticeleft)").GetComponent<UILabel>();
        m_lblCenterNotice = transform.FindChild("Label(noticeCenter)").GetComponent<UILabel>();
        m_lblButton1Text = transform.FindChild("Button(leftOk)/Label").GetComponent<UILabel>();
        m_lblButton2Text = transform.FindChild("Button(cancel)/Label").GetComponent<UILabel>();
        m_lblTimeText = transform.FindChild("Label(down)").GetComponent<UILabel>();
        m_goShowIsNotNotice = transform.FindChild("NotNotice").gameObject;
        m_goBut1 = transform.FindChild("Button(leftOk)").gameObject;
        m_sprButbg1 = transform.FindChild("Button(leftOk)/Background").GetComponent<UISprite>();
        m_goBut2 = transform.FindChild("Button(cancel)").gameObject;
        m_sprButbg2 = transform.FindChild("Button(cancel)/Background").GetComponent<UISprite>();

		
        GameUI.Get().m_GameList.Add(Popbox2Manager.Get());
        Popbox2Manager.Get().m_broad = this;

        gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);

        foreach (UISprite m_sprite in m_PubList)
        {
            m_sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }

        m_PubList[0].color = GameUI.Get().m_BGColor1;

        for (int i = 1; i < 3; i++)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }

		// The returned object is kept so Sets can show or hide it by scale; Sets skips this step
		// when the call returned null.
		m_goChongZhiAnimaition = RechargeManager.Get().AddRechargeAniObj(m_goBut1.transform, true);
		Popbox2Manager.Get().Show(true);
	}
	
	void Update ()
	{
		Tick();
        if (m_bIsNeedTime)
        {
			if(m_TimeSpan >= 0)
			{
				// DIR_RIGHT puts the number first inside NGUI color-tag markup in the left notice:
				// for example 5, then text 24038, then str. Any other direction writes str, the
				// number and text 24038 into the time label.
				if( m_eTimeDir == EMTIMEDIR.DIR_RIGHT )
				{
					m_lblLeftNotice.text = "[00ffff]" + m_TimeSpan + GameUI.Get().GetDicText(24038) + "[-]" + str;
				}
				else
				{
					m_lblTimeText.text = str + m_TimeSpan + GameUI.Get().GetDicText(24038);
				}
			}
        }
    }

    public override void Sets( Deploy deploy )
    {
        if( deploy == null )
        {
            return;
        }

		Clear();

		if( deploy.m_bIsShowNotNotice )
		{
			// The hint object is toggled by scale, one or zero, so it stays active while hidden.
			m_goShowIsNotNotice.transform.localScale = Vector3.one;
		}
		else
		{
			m_goShowIsNotNotice.transform.localScale = Vector3.zero;
		}

        ForbidOtherOperate(deploy.m_bIsFoibidOtherOperate);

		m_bIsNeedTime = deploy.m_bIsNeedTime;

		//倒计时显示的位置
		m_eTimeDir = deploy.m_eTimeDir;

		if( deploy.m_bIsNeedTime )
		{
			if( deploy.m_iTimeSpan > 0 )
			{
				TimeStart( deploy.m_iTimeSpan );
			}
		}

		m_Func1 = deploy.m_Function1;
		m_Func2 = deploy.m_Function2;

		str = deploy.m_sTimeOtheText;
		m_lblTitle.text = deploy.m_sTitle;
		m_lblCenterNotice.text = deploy.m_sCenterNotice;
		m_lblButton1Text.text = deploy.m_sButText1;
		m_lblButton2Text.text = deploy.m_sButText2;
		m_lblLeftNotice.text = deploy.m_sLeftNotice;
		
		if( m_goChongZhiAnimaition != null)
		{
			if( deploy.m_bChongZhiAnimation )
			{
				m_goChongZhiAnimaition.transform.localScale = Vector3.one;
			}
			else
			{
				m_goChongZhiAnimaition.transform.localScale = Vector3.zero;
			}
		}
    }
	
	public override void Clear()
	{
		base.Clear();
		m_lblTitle.text = string.Empty;
		m_lblCenterNotice.text = string.Empty;
		m_lblLeftNotice.text = string.Empty;
		m_lblButton1Text.text = string.Empty;
		m_lblButton2Text.text = string.Empty;
		// Also clears the countdown prefix and the time label, so a box without a countdown shows
		// no leftover time text.
		str = string.Empty;
		m_lblTimeText.text = string.Empty;
		m_eTimeDir = EMTIMEDIR.DIR_DOWN;
	}
	
	public override void TimeEndCallBack (  )
	{
		Popbox2Manager.Get().Show(false);
	}
	
	public override void Event1(  )
	{
		// Hiding first lets a callback reopen a popup through Popbox2Manager without this hide
		// undoing it.
		Popbox2Manager.Get().Show(false);
		if( m_Func1 != null )
		{
			m_Func1(m_bIsChecked);
		}
	}
	
	public override void Event2()
	{
		Popbox2Manager.Get().Show(false);
		if( m_Func2 != null )
		{
			m_Func2(m_bIsChecked);
		}
	}
}
