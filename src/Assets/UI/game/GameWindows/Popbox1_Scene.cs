/*
 * Drives a one-button popup. Start wires up the child widgets, registers this instance with
 * Popbox1Manager and shows the box, and Sets then fills it from a Deploy. Each frame, Update calls
 * the inherited Tick and, while a countdown is wanted, rewrites the center text with the remaining
 * time. Pressing the button runs the stored callback with the checkbox state and then hides the
 * box through the manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class Popbox1Broad : PopboxBase
{
	private UILabel m_lblTitle;				//对话框抬头
	private UILabel m_lblCenterNotice;		//对话框中间的文字
	private UILabel m_lblLeftNotice;		//对话框下面的文字
	private UILabel m_lblButtonText;		//按钮上的文字
	private GameObject m_goShowIsNotNotice;	//得到是否需要显示对话框提示
	private GameObject m_goOk;				//Ok按钮
	private UISprite m_sprOk;				//Ok按钮显示的字符
	private GameObject m_closeObj;			//关闭对话框的按钮

	private bool m_bIsNeedTime;				//是否需要倒计时
	private string str= string.Empty;		//显示时间前的字符

    public List<UISprite> m_PubList = new List<UISprite>();

	void Start ()
	{
        // Children are found by path name; if a child is renamed or missing, FindChild yields null
        // and Start throws a NullReferenceException.
        m_lblTitle = transform.FindChild("Label(title)").GetComponent<UILabel>();
        m_lblCenterNotice = transform.FindChild("Label(noticeCenter)").GetComponent<UILabel>();
        m_lblLeftNotice = transform.FindChild("Label(noticeleft)").GetComponent<UILabel>();
        m_lblButtonText = transform.FindChild("Button(center)/Label").GetComponent<UILabel>();
        m_goShowIsNotNotice = transform.FindChild("NotNotice").gameObject;
        m_goOk = transform.FindChild("Button(center)").gameObject;
        m_sprOk = transform.FindChild("Button(center)/Background").GetComponent<UISprite>();
        m_closeObj = transform.FindChild("Button(close)").gameObject;

        Popbox1Manager.Get().m_broad = this;
        GameUI.Get().m_GameList.Add(Popbox1Manager.Get());
		Popbox1Manager.Get().Show(true);
        gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);

        m_lblButtonText.font = GameUI.Get().m_MyFont;

        // m_PubList must hold at least three sprites. All of them get the shared background atlas;
        // index 0 takes BGColor1 and indices 1 and 2 take BGColor2. With fewer than three, Start
        // throws ArgumentOutOfRangeException.
        foreach (UISprite m_sprite in m_PubList)
        {
            m_sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }

        m_PubList[0].color = GameUI.Get().m_BGColor1;

        for (int i = 1; i < 3; i++)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }
	}
	
	void Update ()
	{
		Tick();
        if (m_bIsNeedTime)
        {
			// While counting, this overwrites the center notice set in Sets. With str "Wait " and
			// m_TimeSpan 5, the label reads "Wait 5" followed by dictionary text 24038.
			if(m_TimeSpan >= 0)
			{
                m_lblCenterNotice.text = str + m_TimeSpan + GameUI.Get().GetDicText(24038);
			}
        }
    }

    public override void Sets( Deploy deploy )
    {
        if( deploy == null )
        {
            return;
        }

		// Clearing first means a Deploy that leaves a field empty never shows the previous popup's
		// text there.
		Clear();

		if( deploy.m_bIsShowNotNotice )
		{
            // The hint object is shown or hidden by moving it, to x -104.232 on screen or x 2000
            // far outside it, so it stays active either way.
            m_goShowIsNotNotice.transform.localPosition = new Vector3(-104.232f, -68.0f, 0.0f);
		}
		else
		{
            m_goShowIsNotNotice.transform.localPosition = new Vector3(2000.0f, -68.0f, 0.0f);
		}

        ForbidOtherOperate(deploy.m_bIsFoibidOtherOperate);

		m_bIsNeedTime = deploy.m_bIsNeedTime;

		if( deploy.m_bIsNeedTime )
		{
			// A span of zero or less starts no timer, even when m_bIsNeedTime is set.
			if( deploy.m_iTimeSpan > 0 )
			{

				TimeStart( deploy.m_iTimeSpan );
			}
		}
		
		m_Func1 = deploy.m_Function1;

        m_lblTitle.text = deploy.m_sTitle;

        if (deploy.m_needXBtn)
        {
            m_closeObj.SetActiveRecursively(true);
        }
        else
        {
            m_closeObj.SetActiveRecursively(false);
        }

        if (deploy.m_needCenterBtn)
        {
            m_goOk.SetActiveRecursively(true);
        }
        else
        {
            m_goOk.SetActiveRecursively(false);
        }

        str = deploy.m_sTimeOtheText;
        m_lblCenterNotice.text = deploy.m_sCenterNotice;

        m_lblButtonText.text = deploy.m_sButText1;
		m_lblLeftNotice.text = deploy.m_sLeftNotice;
    }
	
	public override void Clear()
	{
		base.Clear();
		m_lblTitle.text = string.Empty;
		m_lblCenterNotice.text = string.Empty;
		m_lblLeftNotice.text = string.Empty;
		m_lblButtonText.text = string.Empty;
	}
	
	/// <summary>
	/// Left empty, so this box does not close itself from this callback.
	/// </summary>
	public override void TimeEndCallBack (  )
	{
	}

    public override void Event1(  )
    {
		// The callback runs before the hide, so any Show it makes through Popbox1Manager is
		// followed by Show(false).
		if( m_Func1 != null )
		{
			m_Func1(m_bIsChecked);
		}
		
		Popbox1Manager.Get().Show(false);
    }
}
