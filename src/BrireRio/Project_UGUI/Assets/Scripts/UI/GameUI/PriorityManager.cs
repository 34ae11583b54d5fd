/*
 * Groups UI managers by priority type so that opening one closes others. Each PriorityUI adds
 * itself to the singleton's uilist when it is constructed. SetCurrentOpenUI records the opened
 * UI's type in currentOpenType. Before that, it closes either the open UIs of the previous type or
 * one open sibling of the same type and weight.
 */
using System.Collections.Generic;

//控制managerUI的优先级
public class PriorityUI
{
    public PriorityType pt;
    public UIBase ub;
    public WeightType wt = WeightType.WEIGHT_ONE;
    /// <summary>
    /// With CanBeReplace false, a UI stays open when another type takes over; CloseSameTypeUI does
    /// not check this flag.
    /// </summary>
    public bool CanBeReplace = true;

    /// <summary>
    /// Each construction appends one entry, and nothing here removes entries.
    /// </summary>
    public PriorityUI(UIBase ub1, PriorityType pt1, WeightType wt1,bool CanBeReplace1=true)
    {
        ub = ub1;
        pt = pt1;
        wt = wt1;
        CanBeReplace = CanBeReplace1;
        PriorityManager.Get().uilist.Add(this);

    }

}


public class PriorityManager 
{

    public PriorityType currentOpenType = PriorityType.PRIOR_DEFAULT;//当前打开的UI类型

    public List<PriorityUI> uilist = new List<PriorityUI>();

    private static PriorityManager priorMgr;

    public static PriorityManager Get()
    {
        if (priorMgr == null)
        {
            priorMgr = new PriorityManager();
        }
        return priorMgr;
    }   
    public void Init()
    {
    }
    //关闭其他级别和其相同级别的ui
    public void CloseOtherTypeUI()
    {
        // Closes every open, replaceable UI of the current type, then marks no type as current.
        // For example, if PRIOR_PARTNER is current with the training panel open, opening a UI of
        // another type closes that panel first.
        if (currentOpenType == PriorityType.PRIOR_DEFAULT) return;
        for (int i=0;i<uilist.Count;i++)
        {
            if (uilist[i].pt == currentOpenType && uilist[i].ub.m_isOpen &&uilist[i].CanBeReplace)
            {
                uilist[i].ub.Show(false);
            }
        }
        currentOpenType = PriorityType.PRIOR_DEFAULT;
    }
    //关闭相同级别中的其他ui
    public void CloseSameTypeUI(PriorityUI pu)
    {
        if (currentOpenType != PriorityType.PRIOR_DEFAULT)
        {
            for (int i = 0; i < uilist.Count; i++)
            {
                // Only the first open UI with the same type and weight is closed; one of the same
                // type but a different weight stays open.
                if (uilist[i] != pu && uilist[i].pt == pu.pt && uilist[i].wt == pu.wt && uilist[i].ub.m_isOpen )
                {
                    uilist[i].ub.Show(false);
                    break;
                }
            }
        }
    }

    //设置当前打开的uibase
    public void SetCurrentOpenUI(UIBase ub)
    {
        if (ub != null)
        {
            for (int i = 0; i < uilist.Count; i++)
            {
                // The first entry for ub decides the outcome. A null or unregistered ub sets
                // PRIOR_DEFAULT without closing anything.
                if(uilist[i].ub == ub)  //如果之前类型相同，直接赋值
                {
                    if (uilist[i].pt == currentOpenType)
                    {
                        CloseSameTypeUI(uilist[i]);
                    }
                    else
                    {
                        CloseOtherTypeUI();
                    }
                    currentOpenType = uilist[i].pt;
                    return;
                }

            }
        }
        currentOpenType= PriorityType.PRIOR_DEFAULT;
    }

    //返回当前打开的界面的类型
    public PriorityType CheckCurrentType(UIBase ub)
    {
        if (ub != null)
        {
            for (int i = 0; i < uilist.Count; i++)
            {
                // Returns the current type only if a different registered UI of that type is open;
                // ub being open itself does not count.
                if (uilist[i].ub != ub)
                {
                    if (uilist[i].pt == currentOpenType)
                    {
                        if(uilist[i].ub.m_isOpen)
                          return currentOpenType;
                    }

                }
            }
        }
        
        return PriorityType.PRIOR_DEFAULT;
    }    
}
