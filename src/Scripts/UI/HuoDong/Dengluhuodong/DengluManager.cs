/*
 * Controls the login reward board: Show(bool) loads the board asset on first use, and the
 * parameterless Show toggles it. Get creates the singleton without calling Init.
 */
using UnityEngine;

public class DengluManager : UIBase
{
    static private DengluManager m_Manager;
    public Denglubroad mbd = null;
	/// <summary>
	/// ShowDenglu opens the board only when this is 0, so the starting value 10 keeps it closed
	/// until another value is written.
	/// </summary>
	public byte errcode = 10;
    public DengluManager()
    {
    }

	public void ShowDenglu()
	{
		if(errcode == 0)
	    {
	        Get().Show(true);
			if(Get().mbd != null)
	            Get().mbd.m_qdb.Canlingqu();
	    }
	}
	
	static public DengluManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DengluManager();
        }

        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DengluManager";
        m_SrcName = "Denglujianglibroad";
		new PriorityUI(this, PriorityType.PRIOR_LOGINAWARD, WeightType.WEIGHT_ONE, true);
    }
	
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (mbd != null)
        {
            UIPanel panel = mbd.GetComponent<UIPanel>();
		
				
            mbd.gameObject.SetActiveRecursively(isShow);
            if(isShow)
            {
				mbd.SetQiandao();
                mbd.m_qdb.Refresh();
            }
        }

    }
	
	public override void Show()
    {
		// Before the board exists this always opens it, which also triggers the load.
		if(mbd==null)
		{
			Show(true);
			return;
		}
        bool isShow = mbd.gameObject.active;
        Show(!isShow);
    }
}
