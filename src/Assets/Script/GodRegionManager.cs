/*
 * Hosts the region hub panel and routes it to one sub-activity at a time. Init reads four level
 * limits from the globalconf table into m_DicTagLv. Sub-panels register through SetParent, which
 * parents them under the board's play area and tracks them in m_GodList. Show(true) hides every
 * tracked sub-panel before ProEvent opens the one named by m_openTag and ticks its tab.
 * Show(EMGODREGIONTAG) is the entry point for opening on a given tab. After each dispatch the tag
 * falls back to TAG_VALID, so a plain open shows the reset hub.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodRegionManager : UIBase
{
    private static GodRegionManager m_Manager;
    public GodRegionBoard m_Broad = null;
    public EMGODREGIONTAG m_openTag = EMGODREGIONTAG.TAG_VALID;
    public Dictionary<EMGODREGIONTAG, int> m_DicTagLv = new Dictionary<EMGODREGIONTAG, int>();
    List<UIBase> m_GodList = new List<UIBase>();

    public static GodRegionManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new GodRegionManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    /// <summary>
    /// Init must run once per instance, because Dictionary.Add throws on a key that is already
    /// present; Get calls it only when creating the singleton.
    /// </summary>
    public override void Init()
    {
        m_Name = "GodRegionManager";
        m_SrcName = "GodRegionBoard";
        Table TableConfig = TableManager.Get().GetTableFrom("globalconf");
        int TianGongLvLimit = System.Convert.ToInt32(TableConfig.GetIniData("TianGongLvLimit", "Value"));
        int DouFaChangLvLimit = System.Convert.ToInt32(TableConfig.GetIniData("DouFaChangLvLimit", "Value"));
        int DanLuShouWeiLvLimit = System.Convert.ToInt32(TableConfig.GetIniData("DanLuShouWeiLvLimit", "Value"));
        // Each limit is keyed by its tab in m_DicTagLv; the hell tab reads the DiFuLv entry.
        int HellLvLimit = System.Convert.ToInt32(TableConfig.GetIniData("DiFuLv", "Value"));

        m_DicTagLv.Add(EMGODREGIONTAG.TAG_SKY, TianGongLvLimit);
        m_DicTagLv.Add(EMGODREGIONTAG.TAG_DOUFACHANG, DouFaChangLvLimit); 	
        m_DicTagLv.Add(EMGODREGIONTAG.TAG_DANLUSHOUWEI, DanLuShouWeiLvLimit);
        m_DicTagLv.Add(EMGODREGIONTAG.TAG_HELL, HellLvLimit); 
        new PriorityUI(this, PriorityType.PRIOR_GODREGION, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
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
                // ProEvent uses m_Broad directly, so here it runs inside the null check above.
                m_Broad.CheckOpen();
                foreach (UIBase Ba in m_GodList)
                {
                    Ba.Show(false);
                }
                ProEvent(m_openTag);
            }
        }
    }

    public void Show(EMGODREGIONTAG type)
    {
        m_openTag = type;
        Show(true);
    }

    public void SetParent(Transform tf, Vector3 pos, UIBase ba)
    {
        // Registration happens only when the board and its play root exist. A sub-panel offered
        // earlier is neither parented nor tracked, so tab switches do not hide it.
        if (m_Broad != null && m_Broad.m_tfPlay != null)
        {
            tf.parent = m_Broad.m_tfPlay;
            tf.transform.localPosition = pos;
            m_GodList.Add(ba);
        }
    }

    public void ProEvent(EMGODREGIONTAG tag)
    {
        foreach (UIBase Ba in m_GodList)
        {
            Ba.Show(false);
        }
        // The activity notice for this module is cleared whenever a tab is opened.
        MainManager.Get().TanHaoActivityClose(EM_MODULES.MODULES_XIANYU);
        switch (tag)
        {
            case EMGODREGIONTAG.TAG_HELL:
                HellHuoDongManager.Get().Show(true);
                m_Broad.m_CheckHell.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_SKY:
                SkyActivityCoverManager.Get().Show(true);
                m_Broad.m_CheckSky.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_DOUFACHANG:
                ChallengeManager.Get().Show(true);
                m_Broad.m_CheckDouFaChang.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_DANLUSHOUWEI:
                DanGuardCoverManager.Get().Show(true);
                m_Broad.m_CheckDan.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_VALID:
                m_Broad.Reset();
                break;

			case EMGODREGIONTAG.TAG_CHANGAN:
				// The three guard-war tags share one panel. Subtracting 4 from the tag value gives
				// the scene type, so these tags must stay exactly 4 above their matching
				// GuardWarSceneType values; for example, a tag value of 5 selects scene type 1.
				GuardWarManager.Get().m_SceneType = (GuardWarSceneType)((int)tag-4);
				GuardWarManager.Get().Show(true);
				m_Broad.m_CheckChangAn.isChecked = true;
				break;
			case EMGODREGIONTAG.TAG_BAOXIANGGUO:
				GuardWarManager.Get().m_SceneType =(GuardWarSceneType)((int)tag-4);
				GuardWarManager.Get().Show(true);
				m_Broad.m_CheckBaoXiangGuo.isChecked = true;
				break;
			case EMGODREGIONTAG.TAG_NVERGUO:
				GuardWarManager.Get().m_SceneType =(GuardWarSceneType)((int)tag-4);
				GuardWarManager.Get().Show(true);
				m_Broad.m_CheckNvErGuo.isChecked = true;
				break;
		case EMGODREGIONTAG.TAG_PAIHANGBANG:
			HonourManager.Get().Show(true);
			m_Broad.m_CheckPaiHangBang.isChecked = true;
			break;

        }
        // Resetting the tag means a requested tab applies to one open only; the next plain
        // Show(true) takes the TAG_VALID branch and resets the board.
        m_openTag = EMGODREGIONTAG.TAG_VALID;
    }

    public void ExitGodRegion()
    {
        // Leaving from the dan house map also requests a scene change before the panel closes;
        // from any other map it only hides.
        if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            GameMain.m_sGameMain.RequestChangeScene(8100, false);
        }
        Show(false);
    }
}
