/// <summary>
/// Base action command of type ACTION whose default Excute succeeds; IsCanExecute is false while
/// the object's m_bSkillMove is set.
/// </summary>
public class ObjActionCommond : Commond
{
	public MyObj m_Obj;

	public ObjActionCommond()
	{
		m_CommondType = COMMOND_TYPE.ACTION;
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}

	public bool IsCanExecute()
	{
		if (m_Obj.m_bSkillMove)
		{
			return false;
		}
		return true;
	}
}
