/*
 * Drives a partner-to-partner panel: the left partner comes from SanGongManager, the player picks
 * a right-hand target, and the server is asked for a preview of the level change before a final
 * request is sent. Start wires the NGUI widgets, loads a price from the config table and tells
 * SanGongManager to show the panel. ShowMainScene resets the selection each time it opens.
 * SetRightTargetIndex and the mode buttons send try messages; ShowRightPanel stores each mode's
 * preview level so switching modes can reuse it. The back, confirm and mode buttons all go through
 * Close(param).
 */
using System.Collections.Generic;
using UnityEngine;

public class SanGongBroad : MonoBehaviour
{
    /// <summary>
    /// Key of the left partner in m_GeneralDic, copied from SanGongManager by ShowMainScene and
    /// reset to 0 by ClosePanel.
    /// </summary>
    int m_LeftHuoBanIndex = 0;
    Dictionary<int, DataGeneral> m_GeneralDic;
    public GameObject m_PublicBgPanel;
    public GameObject m_TopLeftPanel;
    public GameObject m_TopRightPanel;
    public GameObject[] m_BottomLeftPanel;
    public GameObject[] m_BottomRightPanel;
    UILabel m_TopLeftNameLabel;
    UILabel m_TopLeftLevelLabel;
    UILabel m_TopRightNameLabel;
    UILabel m_TopRightLevelLabel;
    UISprite m_TopLeftSprite;
    UISprite m_TopRightSprite;
    /// <summary>
    /// Target that was selected before the current one; SendTryMsg sends it with each try message.
    /// </summary>
    int m_RightPreTargetIndex = 0;
    int m_RightTargetIndex = 0;
    UITexture m_Texture;
    int m_TargetCurLevel = 0;
    /// <summary>
    /// Preview levels per mode; -1 means no preview has arrived yet for the current target, so the
    /// mode button must send a new try message.
    /// </summary>
    int m_TargetSampleTempLevel = 0;
    int m_TargetComplexTempLevel = 0;
    public SanGongType m_SanGongType;
    UISprite m_SampleCenterSprite;
    UISprite m_ComplexCenterSprite;

    /// <summary>
    /// Fallback price until Start reads HunTianDanPrice; it only fills the text of the tip popup.
    /// </summary>
    int m_CostMoney = 10;

    void Start()
	{
        // Re-parents the panel next to the general board's info object, so that board must exist
        // before this Start runs.
        transform.parent = GeneralManager.Get().m_Broad.m_goInfo.transform.parent;
        transform.localPosition = Vector3.zero;

        SanGongManager.Get().m_SanGongBroad = this;
        // ui
        // bg
        GameUI.Get().SetPublicBg(m_PublicBgPanel.transform);

        m_TopLeftNameLabel = m_TopLeftPanel.transform.FindChild("NameLabel").GetComponent<UILabel>();
        m_TopLeftLevelLabel = m_TopLeftPanel.transform.FindChild("LevelLabel").GetComponent<UILabel>();

        m_TopRightNameLabel = m_TopRightPanel.transform.FindChild("NameLabel").GetComponent<UILabel>();
        m_TopRightLevelLabel = m_TopRightPanel.transform.FindChild("LevelLabel").GetComponent<UILabel>();

        m_TopLeftSprite = m_TopLeftPanel.transform.FindChild("TouXiangLeft").GetComponent<UISprite>();
        m_TopRightSprite = m_TopRightPanel.transform.FindChild("TouXiangRight").GetComponent<UISprite>();
        m_TopLeftSprite.atlas = GameUI.Get().m_HeadsAtlas;
        m_TopRightSprite.atlas = GameUI.Get().m_HeadsAtlas;

        m_Texture = transform.FindChild("ModelTexture").GetComponent<UITexture>();
        m_SampleCenterSprite = transform.FindChild("SelectPanel/SampleButton/center").GetComponent<UISprite>();
        m_ComplexCenterSprite = transform.FindChild("SelectPanel/ComplexButton/center").GetComponent<UISprite>();

        transform.FindChild("SelectPanel/ComplexButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(25008);
        transform.FindChild("SelectPanel/SampleButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(25007);
        transform.FindChild("SelectPanel/TipLabel").GetComponent<UILabel>().text = GameUI.Get().GetDicText(25006);
        transform.FindChild("BgPanel/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(25005);
        SetFont();

        Table table = TableManager.Get().GetTableFrom("globalconf");
        // The globalconf value is parsed with Convert.ToInt32, so a non-numeric entry throws here
        // and SanGongManager.Show(true) below is never reached.
        m_CostMoney = System.Convert.ToInt32(table.GetIniData("HunTianDanPrice", "Value"));

        SanGongManager.Get().Show(true);
	}

    void SetFont()
    {
        // Both messages use DontRequireReceiver, so children without SetLabel or SetLabelSize
        // handlers are skipped without an error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    public void ShowMainScene()
    {
        m_LeftHuoBanIndex = SanGongManager.Get().m_LeftHuoBanIndex;
        m_RightTargetIndex = 0;
        m_RightPreTargetIndex = 0;
        m_TargetSampleTempLevel = -1;
        m_TargetComplexTempLevel = -1;
        m_GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        // The left index must be a key in the player's general dictionary, or the indexer throws
        // KeyNotFoundException.
        DataGeneral tempData = m_GeneralDic[m_LeftHuoBanIndex];
        UpdateTargetData(tempData, m_TopLeftSprite, m_TopLeftNameLabel, m_TopLeftLevelLabel);
        // Passing null blanks the right slot: the head sprite goes fully transparent and both
        // labels become empty.
        UpdateTargetData(null, m_TopRightSprite, m_TopRightNameLabel, m_TopRightLevelLabel);

        m_Texture.enabled = false;
        m_SampleCenterSprite.enabled = false;
        m_ComplexCenterSprite.enabled = false;
    }

    /// <summary>
    /// Fills a head sprite, name and level label; with afterlevel 0 the partner's own current level
    /// is shown. If afterlevel is set the label reads "cur-&gt;after" plus text 25009 (curlevel 5,
    /// afterlevel 12 gives "5-&gt;12"), but it stays empty when curlevel is 0.
    /// </summary>
    void UpdateTargetData(DataGeneral tempData, UISprite touxiangSprite, UILabel nameLabel, UILabel levelLabel, int curlevel=0, int afterlevel=0)
    {
        if (tempData == null)
        {
            touxiangSprite.alpha = 0;
            nameLabel.text = string.Empty;
            levelLabel.text = string.Empty;
        }
        else
        {
            touxiangSprite.alpha = 1;
            touxiangSprite.spriteName = tempData.m_sHeadImg;
            // An unknown head image falls back to the first sprite in the atlas, so the atlas must
            // hold at least one sprite.
            if (touxiangSprite.atlas.GetSprite(touxiangSprite.spriteName) == null)
            {
                touxiangSprite.spriteName = touxiangSprite.atlas.sprites[0].name;
            }

            nameLabel.text = tempData.m_sName;
            levelLabel.text = string.Empty;
            if (afterlevel != 0)
            {
                if (curlevel != 0)
                {
                    levelLabel.text = curlevel + "->" + afterlevel + GameUI.Get().GetDicText(25009);
                }
            }
            else
            {
                levelLabel.text = tempData.m_i16CurLevel + GameUI.Get().GetDicText(25009);
            }
        }
    }

    /// <summary>
    /// Button dispatcher: 0 goes back to the general board with the left partner selected, 1
    /// confirms, and 2 or 3 pick the mode.
    /// </summary>
    void Close(int param)
    {
        if (param == 0)
        {
            // back
            GeneralManager.Get().m_Broad.SelectPartner(m_LeftHuoBanIndex);
            ClosePanel();
        }
        else if (param == 1)
        {
            // okay
            if (m_GeneralDic.ContainsKey(m_RightTargetIndex) == false)
            {
                ScreenFlowWordMgr.Get().Add(25010);
                return;
            }

            // Only the complex mode needs the cost item; without one, the popup offers the money
            // route instead of sending.
            if(m_SanGongType == SanGongType.SANGONG_COMPLEX_TYPE)
            {
                if (BagManager.Get().GetTypeItemCountInBag(SanGongManager.Get().m_CostItemId) <= 0)
                {
                    ShowTipPanel();
                    return;
                }
            }
            SendCloseMsg((byte)param);
        }
        else if (param == 2 || param == 3)
        {
            // sample , complex
            if (m_GeneralDic.ContainsKey(m_RightTargetIndex) == false)
            {
                ScreenFlowWordMgr.Get().Add(25010);
                return;
            }

            // Button 2 maps to enum value 0 and button 3 to value 1.
            m_SanGongType = (SanGongType)(param - 2);

            // A stored preview for this mode redraws the right slot locally; without one a try
            // message is sent and the server's reply is awaited.
            if (param == 2 && m_TargetSampleTempLevel != -1)
            {
                DataGeneral data = m_GeneralDic[m_RightTargetIndex];
                UpdateTargetData(data, m_TopRightSprite, m_TopRightNameLabel, m_TopRightLevelLabel, m_TargetCurLevel, m_TargetSampleTempLevel);
                m_SampleCenterSprite.enabled = true;
                m_ComplexCenterSprite.enabled = false;
            }
            else if (param == 2)
            {
                SendTryMsg();
                m_SampleCenterSprite.enabled = true;
                m_ComplexCenterSprite.enabled = false;
            }
            else if (param == 3 && m_TargetComplexTempLevel != -1)
            {
                DataGeneral data = m_GeneralDic[m_RightTargetIndex];
                UpdateTargetData(data, m_TopRightSprite, m_TopRightNameLabel, m_TopRightLevelLabel, m_TargetCurLevel, m_TargetComplexTempLevel);
                m_SampleCenterSprite.enabled = false;
                m_ComplexCenterSprite.enabled = true;
            }
            else if (param == 3)
            {
                m_SampleCenterSprite.enabled = false;
                m_ComplexCenterSprite.enabled = true;
                SendTryMsg();
            }
        }
    }

    int m_TempRightTargetIndex;
    public void SendCloseMsg(byte param)
    {
        // Keeps the target at send time, because ClosePanel resets m_RightTargetIndex to 0 while
        // ShowRHEffect still needs it.
        m_TempRightTargetIndex = m_RightTargetIndex;
        SendNM_PARTNER_TRANSMISSION msg = new SendNM_PARTNER_TRANSMISSION();
        msg.m_LeftId = m_LeftHuoBanIndex;
        msg.m_RightId = m_RightTargetIndex;
        // m_IsSave carries the button parameter; both callers pass 1.
        msg.m_IsSave = param;
        msg.m_Type = (byte)m_SanGongType;
        msg.Send();
    }

    public void ClosePanel()
    {
        SanGongManager.Get().Show(false);
        m_LeftHuoBanIndex = 0;
        m_RightPreTargetIndex = 0;
        m_RightTargetIndex = 0;

        if (GeneralManager.Get().m_isOpen)
        {
            GeneralManager.Get().m_Broad.ShowInfoPanel(true, EM_GENERALTAG.TAG_GENERAL);
		}
	}

    /// <summary>
    /// Stores the preview level under the mode that is active now, so a later mode switch in Close
    /// can show it without asking again.
    /// </summary>
    public void ShowRightPanel(int partnerId, int oldPartnerLevel, int afterPartnerLevel)
    {
        if(m_SanGongType == SanGongType.SANGONG_SAMPLE_TYPE) 
        {
            m_TargetSampleTempLevel = afterPartnerLevel;
        }
        else if(m_SanGongType == SanGongType.SANGONG_COMPLEX_TYPE) 
        {
            m_TargetComplexTempLevel = afterPartnerLevel;
        }
        m_TargetCurLevel = oldPartnerLevel;
        
        // partnerId must be a key in m_GeneralDic, or the indexer throws.
        DataGeneral tempData = m_GeneralDic[partnerId];
        UpdateTargetData(tempData, m_TopRightSprite, m_TopRightNameLabel, m_TopRightLevelLabel, oldPartnerLevel, afterPartnerLevel);
    }

    public void SetRightTargetIndex(int id)
    {
        // The checks run in order: the unknown id goes first so the dictionary indexer below is
        // safe, then arranged partners, the left partner itself and the already selected target
        // are each rejected with their own flow message.
        if (m_GeneralDic.ContainsKey(id) == false)
        {
            ScreenFlowWordMgr.Get().Add(25011);
            return;
        }
        else if (m_GeneralDic[id].m_byIsArrange == 1)
        {
            ScreenFlowWordMgr.Get().Add(25012);
            return;
        }
        else if (id == m_LeftHuoBanIndex)
        {
            ScreenFlowWordMgr.Get().Add(25013);
            return;
        }
        else if (id == m_RightTargetIndex)
        {
            ScreenFlowWordMgr.Get().Add(25014);
            return;
        }

        m_RightPreTargetIndex = m_RightTargetIndex;
        m_RightTargetIndex = id;

        // A new target makes earlier previews invalid, and the selection starts again in sample
        // mode.
        m_TargetSampleTempLevel = -1;
        m_TargetComplexTempLevel = -1;

        m_SanGongType = SanGongType.SANGONG_SAMPLE_TYPE;
        m_SampleCenterSprite.enabled = true;
        m_ComplexCenterSprite.enabled = false;

        SendTryMsg();

        Show3DModel();
    }

    void Show3DModel()
    {
        UICharacterManager.Get().setRatio(m_Texture.transform.localScale.x, m_Texture.transform.localScale.y, 1.2f);
        m_Texture.enabled = true;
        // Material for the texture comes from UICharacterManager for this partner's data, after
        // the ratio is set from the texture's scale.
        m_Texture.material = UICharacterManager.Get().getGeneralByIDForWenGuo(m_GeneralDic[m_RightTargetIndex]);
        m_Texture.MarkAsChanged();
    }

    void SendTryMsg()
    {
        SendNM_PARTNER_TRANSMISSIONTRY msg = new SendNM_PARTNER_TRANSMISSIONTRY();
        msg.i4SrcPartnerId = m_LeftHuoBanIndex;
        msg.i4DestPartnerId = m_RightTargetIndex;
        msg.i4PreDestPartnerId = m_RightPreTargetIndex;
        msg.type = (byte)m_SanGongType;
        msg.Send();

        // When the stored entry's m_iPro is 0, partner info with type 1 is also requested for the
        // target.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_RightTargetIndex) == true
            && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_RightTargetIndex].m_iPro == 0)
        {
            new SendPartnerInfoMsg() { m_iPartnerId = m_RightTargetIndex, m_type = 1 }.Send();
        }
    }

    void ShowTipPanel()
    {
        Deploy desc = new Deploy();
        desc.m_bIsFoibidOtherOperate = true;
        // The format string takes the cost item's name and m_CostMoney twice.
        desc.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(25015), Item.GetItem(SanGongManager.Get().m_CostItemId, 0).attribute_normal.name, m_CostMoney, m_CostMoney);
        desc.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        desc.m_sButText1 = GameUI.Get().GetDicText(25016);
        desc.m_sButText2 = GameUI.Get().GetDicText(25017);
        desc.m_Function1 = new Func1(CancelCoseMoney);
        desc.m_Function2 = new Func2(SureCoseMoney);
        Popbox2Manager.Get().Show(desc, true);
    }

    void CancelCoseMoney(bool f)
    {

    }

    /// <summary>
    /// Confirming sends the save message directly, without the item check that Close(1) makes.
    /// </summary>
    void SureCoseMoney(bool f)
    {
        SendCloseMsg(1);
    }

    void OnDisable()
    {
        m_Texture.enabled = false;
    }

	/// <summary>
	/// Uses the target saved by SendCloseMsg, not the current one, and does nothing if the general
	/// board is gone.
	/// </summary>
	public void ShowRHEffect()
    {
        if (GeneralManager.Get().m_Broad != null)
        {
            GeneralManager.Get().m_Broad.RongHeSel(m_TempRightTargetIndex);
        }
    }
}
