/*
 * Posts one-off hint notices, both to chat and as title bubbles on main-menu modules. Other code
 * raises byte flags or timers in m_Data for login, treasure box, skill, partner, sign-in and VIP
 * gift. Each Update runs six checks, and each check consumes a raised flag, posts that flag's text
 * from m_noticeDic and clears the flag. Checks 1, 2, 4 and 5 are skipped above level 35. The
 * sign-in and VIP checks post later through a LoadCommond, once the announcement board exists and
 * is hidden.
 */
using UnityEngine;

public class BubbleManager : UIBase
{
	public BubbleManager()
	{
	}

	/// <summary>
	/// Creates and initialises the instance once, so m_noticeDic is filled before any check reads
	/// it.
	/// </summary>
	public static BubbleManager Get()
	{
		if (BubbleManager.m_Manager == null)
		{
			BubbleManager.m_Manager = new BubbleManager();
			BubbleManager.m_Manager.Init();
		}
		return BubbleManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "BubbleManager";
		base.m_SrcName = "BubbleBoard";
		this.m_Data = new BubbleData();
		// The checks below look up exactly these keys, and each key is also the bubble id passed
		// to BubbleTitle.
		this.m_Data.m_noticeDic.Add(36003, GameUI.Get().GetDicText(36003));
		this.m_Data.m_noticeDic.Add(36004, GameUI.Get().GetDicText(36004));
		this.m_Data.m_noticeDic.Add(36005, GameUI.Get().GetDicText(36005));
		this.m_Data.m_noticeDic.Add(36006, GameUI.Get().GetDicText(36006));
		this.m_Data.m_noticeDic.Add(36007, GameUI.Get().GetDicText(36007));
		this.m_Data.m_noticeDic.Add(36008, GameUI.Get().GetDicText(36008));
		this.m_Data.m_noticeDic.Add(36009, GameUI.Get().GetDicText(36009));
	}

	public override void Show(bool isShow)
	{
		this.m_isOpen = isShow;
		if (this.m_Board != null)
		{
			this.m_Board.gameObject.SetActiveRecursively(isShow);
		}
	}

	public override void Update()
	{
		this.ShowBubble1();
		this.ShowBubble2();
		this.ShowBubble3();
		this.ShowBubble4();
		this.ShowBubble5();
		this.ShowBubble6();
	}

	/// <summary>
	/// Counts m_loginNoticeTime down while m_loginNotice is 1. When the time runs out, it clears
	/// both, posts 36003 below level 24 or 36004 from level 24 to 35, and sends a BubbleMsg.
	/// </summary>
	private void ShowBubble1()
	{
		if (GameMain.m_sGameMain.m_Me.GetLevel() > 35)
		{
			return;
		}
		if (this.m_Data.m_loginNotice == 1)
		{
			if (this.m_Data.m_loginNoticeTime > 0f)
			{
				this.m_Data.m_loginNoticeTime -= Time.deltaTime;
			}
			else if (this.m_Data.m_loginNoticeTime <= 0f)
			{
				this.m_Data.m_loginNoticeTime = 0f;
				this.m_Data.m_loginNotice = 0;
				if (GameMain.m_sGameMain.m_Me.GetLevel() < 24)
				{
					ChatManager.Get().AddNoticeText(this.m_Data.m_noticeDic[36003]);
					MainManager.Get().BubbleTitle(EM_MODULES.MODULES_ROLE, 36003);
				}
				else
				{
					ChatManager.Get().AddNoticeText(this.m_Data.m_noticeDic[36004]);
					MainManager.Get().BubbleTitle(EM_MODULES.MODULES_ROLE, 36004);
				}
				new BubbleMsg().Send();
			}
		}
	}

	private void ShowBubble2()
	{
		if (GameMain.m_sGameMain.m_Me.GetLevel() > 35)
		{
			return;
		}
		if (this.m_Data.m_treasureBox == 1)
		{
			ChatManager.Get().AddNoticeText(this.m_Data.m_noticeDic[36005]);
			MainManager.Get().BubbleTitle(EM_MODULES.MODULES_BAG, 36005);
			this.m_Data.m_treasureBox = 0;
		}
	}

	/// <summary>
	/// Raises the treasure flag when the item id lies in 2520011–2520015 or 2520021–2520025 and the
	/// bag holds at least one item of the type that m_keyAndBoxDic maps it to.
	/// </summary>
	public void CheckKeyAndBox(int itemid)
	{
		if ((itemid >= 2520021 && itemid <= 2520025) || (itemid >= 2520011 && itemid <= 2520015))
		{
			int type = this.m_Data.m_keyAndBoxDic[itemid];
			if (BagManager.Get().GetTypeItemCountInBag(type) > 0)
			{
				this.m_Data.m_treasureBox = 1;
			}
		}
	}

	/// <summary>
	/// Unlike the login, box, partner and sign checks, this one has no level limit.
	/// </summary>
	private void ShowBubble3()
	{
		if (this.m_Data.m_skillNotice == 1)
		{
			ChatManager.Get().AddNoticeText(this.m_Data.m_noticeDic[36006]);
			MainManager.Get().BubbleTitle(EM_MODULES.MODULES_SKILL, 36006);
			this.m_Data.m_skillNotice = 0;
		}
	}

	/// <summary>
	/// A raised partner flag is posted and cleared first. Otherwise a running timer counts down and
	/// raises the flag, so the notice appears on the Update after the timer expires.
	/// </summary>
	private void ShowBubble4()
	{
		if (GameMain.m_sGameMain.m_Me.GetLevel() > 35)
		{
			return;
		}
		if (this.m_Data.m_partnerNotice == 1)
		{
			ChatManager.Get().AddNoticeText(this.m_Data.m_noticeDic[36007]);
			MainManager.Get().BubbleTitle(EM_MODULES.MODULES_PARTNER, 36007);
			this.m_Data.m_partnerNotice = 0;
			return;
		}
		if (this.m_Data.m_partnerNoticeTime > 0f)
		{
			this.m_Data.m_partnerNoticeTime -= Time.deltaTime;
			if (this.m_Data.m_partnerNoticeTime <= 0f)
			{
				this.m_Data.m_partnerNotice = 1;
				this.m_Data.m_partnerNoticeTime = 0f;
			}
		}
	}

	/// <summary>
	/// Arms the partner countdown; 0.5 seconds later ShowBubble4 raises the partner flag.
	/// </summary>
	public void ReSetPartnerNoticeTime()
	{
		this.m_Data.m_partnerNoticeTime = 0.5f;
	}

	private void ShowBubble5()
	{
		if (GameMain.m_sGameMain.m_Me.GetLevel() > 35)
		{
			return;
		}
		// The flag is cleared as soon as the command is created, so each raise queues one command.
		if (this.m_Data.m_signNotice == 1)
		{
			new LoadCommond(new LoadFunc(this.Bubble5TickLoad));
			this.m_Data.m_signNotice = 0;
		}
	}

	public void SetSignData()
	{
		// Lowers the flag again when canSign is false, so a stale sign notice isn't posted.
		this.m_Data.m_signNotice = (byte)(GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign ? 1 : 0);
	}

	/// <summary>
	/// Posts the sign-in notice and returns true only when the announcement board exists and is
	/// inactive; otherwise it posts nothing and returns false.
	/// </summary>
	private bool Bubble5TickLoad()
	{
		if (AnouncementBoardManager.Get().m_Board != null && !AnouncementBoardManager.Get().m_Board.gameObject.active)
		{
			ChatManager.Get().AddNoticeText(this.m_Data.m_noticeDic[36008]);
			MainManager.Get().BubbleTitle(EM_MODULES.MODULES_DONGTIAN, 36008);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Has no level limit; otherwise works like ShowBubble5, but for the VIP gift notice.
	/// </summary>
	private void ShowBubble6()
	{
		if (this.m_Data.m_buyVipGift == 1)
		{
			new LoadCommond(new LoadFunc(this.Bubble6TickLoad));
			this.m_Data.m_buyVipGift = 0;
		}
	}

	private bool Bubble6TickLoad()
	{
		if (AnouncementBoardManager.Get().m_Board != null && !AnouncementBoardManager.Get().m_Board.gameObject.active)
		{
			ChatManager.Get().AddNoticeText(this.m_Data.m_noticeDic[36009]);
			MainManager.Get().BubbleTitle(EM_MODULES.MODULES_SHOP, 36009);
			return true;
		}
		return false;
	}

	private static BubbleManager m_Manager;

	public BubbleBoard m_Board;

	public BubbleData m_Data;
}
