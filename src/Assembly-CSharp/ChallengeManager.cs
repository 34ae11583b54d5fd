/// <summary>
/// Singleton UI controller for the challenge board. Get creates and initialises it once, and
/// Show(bool) loads the board the first time and then toggles it, calling Reset on the board each
/// time it opens. The parameterless Show flips visibility, or opens the board when it doesn't exist
/// yet.
/// </summary>
public class ChallengeManager : UIBase
{
	public ChallengeManager()
	{
	}

	public static ChallengeManager Get()
	{
		if (ChallengeManager.m_Manager == null)
		{
			ChallengeManager.m_Manager = new ChallengeManager();
			ChallengeManager.m_Manager.Init();
		}
		return ChallengeManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "ChallengeManager";
		base.m_SrcName = "ChallengeBoard";
	}

	public override void Show(bool isShow)
	{
		this.m_isOpen = isShow;
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(this.m_SrcName);
		}
		if (this.m_Broad != null)
		{
			this.m_Broad.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				this.m_Broad.Reset();
			}
		}
	}

	public override void Show()
	{
		if (this.m_Broad == null)
		{
			this.Show(true);
			return;
		}
		this.Show(!this.m_Broad.gameObject.active);
	}

	private static ChallengeManager m_Manager;

	public ChallengeBoard m_Broad;

	private int m_id;

	private EM_GENERALTAG m_tag;
}
