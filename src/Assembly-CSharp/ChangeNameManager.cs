/// <summary>
/// Singleton UI controller for the rename board. Get creates and initialises it once, and Init
/// registers it with PriorityUI at bag priority. Show loads the board on first use and toggles it,
/// and SendNewName sends the entered name in a SendChangeNameMsg.
/// </summary>
public class ChangeNameManager : UIBase
{
	public ChangeNameManager()
	{
	}

	public static ChangeNameManager Get()
	{
		if (ChangeNameManager.m_Manger == null)
		{
			ChangeNameManager.m_Manger = new ChangeNameManager();
			ChangeNameManager.m_Manger.Init();
		}
		return ChangeNameManager.m_Manger;
	}

	public override void Init()
	{
		base.m_Name = "ChangeNameManager";
		base.m_SrcName = "ChangeNameBroad";
		new PriorityUI(this, PriorityType.PRIOR_BAG, WeightType.WEIGHT_ONE, true);
	}

	public override void Show(bool isShow)
	{
		this.PrioritySet(isShow);
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(this.m_SrcName);
		}
		if (this.m_Broad != null)
		{
			this.m_Broad.gameObject.SetActiveRecursively(isShow);
		}
	}

	public void SendNewName(string newName)
	{
		new SendChangeNameMsg
		{
			m_NewName = newName
		}.Send();
	}

	private static ChangeNameManager m_Manger;

	public ChangeNameBroad m_Broad;

	public string m_NewName;
}
