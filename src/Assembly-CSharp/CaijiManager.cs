/*
 * Runs a timed collection action with a progress slider. BeginCaiji sets the duration and starts
 * the timer, and Update advances the slider until the time is up. FinishCaiji or InterruptCaiji
 * then hides the board and sets ftime back to 0, which marks the idle state.
 */
using UnityEngine;

public class CaijiManager : UIBase
{
	public CaijiManager()
	{
	}

	public static CaijiManager Get()
	{
		if (CaijiManager.m_Manager == null)
		{
			CaijiManager.m_Manager = new CaijiManager();
		}
		return CaijiManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "CaijiManager";
		base.m_SrcName = "CaijiBroad";
	}

	public override void Update()
	{
		if (this.ftime != 0f)
		{
			if (this.m_ETimer.TimePass(this.ftime))
			{
				this.FinishCaiji();
			}
			else if (this.cjBroad != null && this.ftime != 0f)
			{
				// The slider shows elapsed time over duration, so 1.5 s into a 3 s action gives
				// 0.5.
				this.cjBroad.m_slider.sliderValue = (this.m_ETimer.m_LastTime - this.m_ETimer.m_StartTime) / this.ftime;
			}
		}
	}

	public override void Show(bool isShow)
	{
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(this.m_SrcName);
		}
		if (this.cjBroad != null)
		{
			this.cjBroad.InitClose();
			this.cjBroad.gameObject.SetActiveRecursively(isShow);
		}
	}

	public void BeginCaiji(float time)
	{
		this.ftime = time;
		this.Show(true);
		this.m_ETimer.Start();
	}

	/// <summary>
	/// Creates an ObjActionCommond_ZhanLi for the player, hides the board and stops the timer. Only
	/// if the player is still in the collecting state does it send the target's NPC id and GUID and
	/// clear GuajiManager's collecting flag.
	/// </summary>
	public void FinishCaiji()
	{
		new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
		this.Show(false);
		this.m_ETimer.Stop();
		this.ftime = 0f;
		if (GameMain.m_sGameMain.m_Me.CheckCaijiState())
		{
			new SPCCaijiMsg
			{
				npcID = GameMain.m_sGameMain.m_Me.m_Target.GetNPCID(),
				npcGuid = GameMain.m_sGameMain.m_Me.m_Target.GetGUID()
			}.Send();
			GuajiManager.Get().m_bIsCollecting = false;
		}
	}

	/// <summary>
	/// Same reset as FinishCaiji, but nothing is sent.
	/// </summary>
	public void InterruptCaiji()
	{
		this.Show(false);
		this.m_ETimer.Stop();
		this.ftime = 0f;
	}

	private static CaijiManager m_Manager;

	public CaijiBroad cjBroad;

	private ETimer m_ETimer = new ETimer();

	public float ftime;
}
