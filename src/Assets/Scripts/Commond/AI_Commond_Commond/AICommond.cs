/// <summary>
/// Base AI command of type AI; its default Excute just succeeds.
/// </summary>
public class AICommond : Commond
{
	public ObjMonster m_Obj;

	public AICommond()
	{
		m_CommondType = COMMOND_TYPE.AI;
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
