/*
 * Manages the partner panel as a lazily created singleton. Show(bool) registers the priority
 * state, requests the board asset once, and, once the board exists, toggles it, resets it on open
 * and clears the open mode on close. The send methods pass player actions either to the board or
 * into a recruit message. RecvZhaoMu handles the reply by switching the board to the general tag
 * and selecting the recruited partner. Each send and receive method does nothing until m_Broad has
 * been assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralManager : UIBase
{
    private static GeneralManager m_Manager;
    public GeneralBroad m_Broad = null;
    public EM_OPENTYPE m_eOpenType = EM_OPENTYPE.OPEN_NORMAL;
    //根据id查找镇点
    public Dictionary<int, int> m_PointList = new Dictionary<int, int>();
    public Dictionary<int, int> m_PointListLv = new Dictionary<int, int>();

    public static GeneralManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new GeneralManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "GeneralManager";
        m_SrcName = "GeneralBroad";
        new PriorityUI(this, PriorityType.PRIOR_PARTNER, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        // m_is_SendLoad makes the load request go out only on the first call; later calls act on
        // m_Broad once it has been set.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.Reset();

            }
            else
            {
                m_eOpenType = EM_OPENTYPE.OPEN_NORMAL;
            }

			// This runs on both open and close, so whenever this panel changes state, any of these
			// three other panels that is still visible gets hidden.
			if(NewTrainManager.Get().m_newtrainBroad != null && NewTrainManager.Get().m_newtrainBroad.gameObject.active)
			{
				NewTrainManager.Get().Show(false);
			}

			if(SanGongManager.Get().m_SanGongBroad != null && SanGongManager.Get().m_SanGongBroad.gameObject.active)
			{
				SanGongManager.Get().Show(false);
			}

			if (BreakThroughManager.Get().m_btBroad !=null && BreakThroughManager.Get().m_btBroad.gameObject.active)
			{
				BreakThroughManager.Get().Show(false);
			}
        }
    }

    public void Show(bool isShow, EM_OPENTYPE mtype)
    {
        // The mode is stored before Show(bool) runs, so it is already set while the board resets;
        // hiding sets it back to OPEN_NORMAL.
        m_eOpenType = mtype;
        Show(isShow);
    }

    public override void Show()
    {
        // Without a loaded board there is no state to flip, so it asks to open; otherwise it
        // toggles the board's current active flag.
        if (m_Broad == null)
        {
            Show(true);
        }
        else
        {
            bool isShow = m_Broad.gameObject.active;
            Show(!isShow);
        }
    }

    public void SendZhaoMu()
    {
        if (m_Broad != null)
        {
            SendPartnerZhaoMuMsg sed = new SendPartnerZhaoMuMsg();
            // The partner id comes from the board's static current selection.
            sed.m_iParterID = GeneralBroad.s_SelItem.m_iGeneralId;
            sed.Send();
        }
    }

    public void SendShangXiaZhen()
    {
        if (m_Broad != null)
        {
            m_Broad.SetShangXiaZhen();
        }
    }

    public void SendHuFa()
    {
        if (m_Broad != null)
        {
            m_Broad.SendHuFa();
        }
    }

    public void RecvZhaoMu(int partnerid)
    {
        // This only acts while the board is visible. The reply selects the recruited partner under
        // the general tag and creates a recruit effect on the general model taken from
        // UICharacterManager.
        if (m_Broad != null && m_Broad.gameObject.active)
        {
            m_Broad.ChangParterTag(EM_GENERALTAG.TAG_GENERAL, false);
            m_Broad.SelectPartner(partnerid);

            ObjEffect_ZhaoMu objEf = new ObjEffect_ZhaoMu((MyObj)UICharacterManager.Get().GetGeneral());
        }
    }
}
