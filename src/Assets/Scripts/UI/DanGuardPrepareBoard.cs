/*
 * Drives the DanGuardPrepareBoard panel. Start registers the board with DanGuardPrepareManager,
 * loads the "supply" and "npc_main" tables and skins its sprites. It then draws the stage, life,
 * rage, supply-point, supply-slot and monster-wave readouts from the manager's m_danGuardData.
 * Clicking a supply slot opens an effect popup whose description value and price come from
 * supplyTable columns picked by slot position; choosing it sends SendDanGuardSupplyMsg with that
 * slot index. BeginChallenge sends SeReDanGuardChallengeMsg, and Close hides the board and
 * requests scene 8100.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DanGuardPrepareBoard : MonoBehaviour
{
    public List<UISprite> bgList = new List<UISprite>();
    public List<UISprite> huawendituList = new List<UISprite>();
    public List<UISprite> fengexianList = new List<UISprite>();
    public List<UISprite> closeSpriteList = new List<UISprite>();
    public List<UISprite> tagSpriteList = new List<UISprite>();
    public UISlider m_danLifeSlider;
    public UISlider m_roleLifeSlider;
    public UISlider m_roleRageSlider;
    public UILabel m_danLifeLabel;
    public UILabel m_roleLifeLabel;
    public UILabel m_roleRageLabel;
    public UILabel m_supplyLabel;
    public UILabel m_stageLabel;
    public UILabel m_noticeLabel;
    public List<DanGuardScript> m_supplyList = new List<DanGuardScript>();
    public List<DanGuardScript> m_monsterList = new List<DanGuardScript>();
    public GameObject m_effectIntroUI;
    public Transform m_effIntroYes;
    public UISprite m_selectEffectSprite;
    public UILabel m_selectEffectLabel;
    byte m_selectEffectIndex = 1;  // 当前选择的效力序号
    /// <summary>
    /// Supply id of the slot shown in the effect popup. OpenEffectIntroUI sets it, and ChooseEffect
    /// uses it as the supplyTable row key.
    /// </summary>
    byte m_selectEffectId;
    /// <summary>
    /// Both tables are loaded in Start: supplyTable supplies costs and paras, and npcTable supplies
    /// monster names.
    /// </summary>
    Table supplyTable;
    Table npcTable;

    void Start()
    {
        DanGuardPrepareManager.Get().m_prepareBoard = this;
        GameUI.Get().m_GameList.Add(DanGuardPrepareManager.Get());

        // The tables are loaded before InitClose runs further down, because UpdateUI reads both of
        // them.
        supplyTable = TableManager.Get().GetTableFrom("supply");
        npcTable = TableManager.Get().GetTableFrom("npc_main");

        for (int i = 0; i < bgList.Count; ++i)
        {
            bgList[i].atlas = GameUI.Get().m_PubBGAtlas;
            bgList[i].spriteName = "bg";

            // Same name-based tint as the cover board: any name containing a 1 or 2 gets
            // m_BGColor2.
            if (bgList[i].name.Contains("1") || bgList[i].name.Contains("2"))
            {
                bgList[i].color = GameUI.Get().m_BGColor2;
            }
            else
            {
                bgList[i].color = GameUI.Get().m_BGColor1;
            }
        }

        for (int i = 0; i < huawendituList.Count; ++i)
        {
            huawendituList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawendituList[i].spriteName = "huanwenditu";
        }

        for (int i = 0; i < fengexianList.Count; ++i)
        {
            fengexianList[i].atlas = GameUI.Get().m_PubBGAtlas;
            fengexianList[i].spriteName = "fengexian";
        }

        for (int i = 0; i < closeSpriteList.Count; ++i)
        {
            closeSpriteList[i].atlas = GameUI.Get().m_PubBGAtlas;
            closeSpriteList[i].spriteName = "guanbi";
        }

        for (int i = 0; i < tagSpriteList.Count; ++i)
        {
            tagSpriteList[i].atlas = GameUI.Get().m_PubBGAtlas;
            tagSpriteList[i].spriteName = "tag1";
        }

        m_noticeLabel = transform.FindChild("Notice Label").GetComponent<UILabel>();
        m_noticeLabel.text = GameUI.Get().GetDicText(10225);
        m_noticeLabel.color = new Color(0.765625f, 0.69803923f, 0.02745098f);

        // Wave captions are written straight into slots 0 to 5, so m_monsterList must hold at
        // least six entries or the indexer throws.
        m_monsterList[0].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10623);
        m_monsterList[1].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10624);
        m_monsterList[2].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10625);
        m_monsterList[3].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10626);
        m_monsterList[4].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10627);
        m_monsterList[5].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10628);
        
        SetFont();
        InitClose();

        // The Supplys node is added under key 3 of guide entry 28; DanGuardCoverBoard adds key 2
        // to the same entry.
        NewComerGuideManager.Get().m_Dic[28].Add(3, transform.FindChild("Supplys").gameObject);
    }

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        // SetLabel is broadcast twice, first with the font and then with a float; children without
        // SetLabel are skipped.
        gameObject.BroadcastMessage("SetLabel", -1.5f, SendMessageOptions.DontRequireReceiver);
    }

    // 外部接口，保证一定会更新一次弹出层
    public void InitClose()
    {
        // A next stage number of 0 hides the board and returns before the refresh, so the readouts
        // keep their previous values.
        if (DanGuardPrepareManager.Get().m_danGuardData.m_iNextStageNo == 0)
        {
            DanGuardPrepareManager.Get().Show(false);
            return;
        }

        // Any open effect popup is closed before the redraw.
        m_effectIntroUI.SetActiveRecursively(false);      
        UpdateUI();
    }

    public void UpdateUI()
    {
       DanGuardData data = DanGuardPrepareManager.Get().m_danGuardData;
 
        m_stageLabel.text = data.m_iNextStageNo.ToString();
        m_supplyLabel.text = data.m_iRemainSupplyPoint.ToString();
		// The values are percentages: 75 gives a slider value of 0.75 and the label "75%".
		m_danLifeSlider.sliderValue = data.m_iDanHouseLife/100f;
		m_roleLifeSlider.sliderValue = data.m_iRoleLife/100f;
		m_roleRageSlider.sliderValue = data.m_iRoleRage/100f;
        m_danLifeLabel.text = data.m_iDanHouseLife.ToString()+"%";
        m_roleLifeLabel.text = data.m_iRoleLife.ToString()+"%";
        m_roleRageLabel.text = data.m_iRoleRage.ToString()+"%";

        for (int i = 0; i < m_supplyList.Count; ++i)
        {
            // Slots past the end of m_supplyStateList are blanked with a clear head sprite and a
            // count of "0"; their check mark is left as it was.
            if (data.m_supplyStateList.Count > i)
            {
                // State 0 draws the slot normally. ChooseEffect refuses a slot whose state is 1,
                // and OpenEffectIntroUI greys its yes button.
                if (data.m_supplyStateList[i].SupplyState == 0)
                {
                    m_supplyList[i].m_headSprite.color = Color.white;
                    m_supplyList[i].m_duigouSprite.gameObject.active = false;
                }
                else   // 置灰，显示"√"
                {
                    m_supplyList[i].m_headSprite.color = Color.gray;
                    m_supplyList[i].m_duigouSprite.gameObject.active = true;
                }
                m_supplyList[i].m_headSprite.spriteName = data.m_supplyStateList[i].SupplyIndex.ToString();
                // The sprite name is the supply id. The cost column follows slot position, so slot
                // 0 reads "cost1" and slot 2 reads "cost3" from that supply's row; ChooseEffect
                // charges from the same column.
                m_supplyList[i].m_countLabel.text = supplyTable.GetIniData(data.m_supplyStateList[i].SupplyIndex.ToString(), "cost" + (i + 1).ToString());
            }
            else
            {
                m_supplyList[i].m_headSprite.color = Color.clear;
                m_supplyList[i].m_countLabel.text = "0";
            }
        }

        for (int i = 0; i < m_monsterList.Count; ++i)
        {
            // Waves past m_monsterWaveList.Count get an empty count and name, and their boss
            // marker is hidden.
            if (data.m_monsterWaveList.Count > i)
            {
                if (!data.m_monsterWaveList[i].IsBoss)
                {
                    m_monsterList[i].m_bossObj.SetActiveRecursively(false);
                }
                else
                {
                    m_monsterList[i].m_bossObj.SetActiveRecursively(true);
                }
                m_monsterList[i].m_countLabel.text = data.m_monsterWaveList[i].MonsterCount.ToString();
    			// The monster name comes from npc_main, with MonsterId as the row key.
    			m_monsterList[i].m_nameLabel.text = npcTable.GetIniData(data.m_monsterWaveList[i].MonsterId.ToString(), "name");
            }
            else
            {
                m_monsterList[i].m_countLabel.text = string.Empty; 
    			m_monsterList[i].m_nameLabel.text = string.Empty;
                m_monsterList[i].m_bossObj.SetActiveRecursively(false);
            }
        }

    }

    void BeginChallenge()
    {
        SeReDanGuardChallengeMsg msg = new SeReDanGuardChallengeMsg();
		// iErrorId 1 tells this request apart from the cover board's, which sends 0. The board
		// then closes at once.
		msg.iErrorId = 1;
		msg.Send();
        Close();
    }

    void OpenGeneralUI()
    {
        GeneralManager.Get().Show(true, EM_OPENTYPE.OPEN_NORMAL);
    }

    void Close()
    {
        // Unlike the cover board, Close here always requests scene 8100, whatever the current map.
        DanGuardPrepareManager.Get().Show(false);
        GameMain.m_sGameMain.RequestChangeScene(8100, false);
    }

    public void OpenEffectIntroUI(byte effectindex)
    {		
        // effectindex is the slot position. It is used both to read that slot's supply id and to
        // pick the para column, so slot 1 reads "para2".
        m_selectEffectId = DanGuardPrepareManager.Get().m_danGuardData.m_supplyStateList[effectindex].SupplyIndex;
        m_selectEffectIndex = effectindex;
        m_selectEffectSprite.spriteName = m_selectEffectId.ToString();
        // The table value is multiplied by 100 before formatting, so 0.15 becomes 15 in the
        // description.
        m_selectEffectLabel.text = string.Format(EffectDesc(m_selectEffectId), Convert.ToDouble(supplyTable.GetIniData(m_selectEffectId.ToString(), "para" + (effectindex + 1).ToString())) * 100);  

        // For a slot in state 1 the yes button's collider is turned off, which blocks clicks, and
        // its background is greyed; any other state turns it back on and makes it white.
        if (DanGuardPrepareManager.Get().m_danGuardData.m_supplyStateList[effectindex].SupplyState == 1)
        {
            m_effIntroYes.collider.enabled = false;
            m_effIntroYes.FindChild("Background").GetComponent<UISprite>().color = Color.gray;
        }
        else
        {
            m_effIntroYes.collider.enabled = true;
            m_effIntroYes.FindChild("Background").GetComponent<UISprite>().color = Color.white;
        }

        m_effectIntroUI.SetActiveRecursively(true); 
    }

    void ChooseEffect()
    {
        // Checks run in order: remaining supply points against the slot's cost column, then
        // whether the slot's state is 1. Only when both pass is the slot index sent and the popup
        // closed. m_selectEffectIndex stays 1 until OpenEffectIntroUI sets it.
        if (DanGuardPrepareManager.Get().m_danGuardData.m_iRemainSupplyPoint < Convert.ToInt32(supplyTable.GetIniData(m_selectEffectId.ToString(), "cost" + (m_selectEffectIndex + 1).ToString())))
        {
            ScreenFlowWordMgr.Get().Add(10226);
        }
        else
        {
            if (DanGuardPrepareManager.Get().m_danGuardData.m_supplyStateList[m_selectEffectIndex].SupplyState == 1)
            {
                ScreenFlowWordMgr.Get().Add(10227);
            }
            else
            {
                SendDanGuardSupplyMsg msg = new SendDanGuardSupplyMsg();
                msg.iSupplyIndex = m_selectEffectIndex;
                msg.Send();
                CloseEffectIntroUI();
            }
        }
    }

    void CloseEffectIntroUI()
    {
        m_effectIntroUI.SetActiveRecursively(false);
    }

    string EffectDesc(byte effectid)
    {
        // Ids 1 to 8 each map to one dictionary text. Any other id leaves the empty string, so the
        // popup label formats to empty.
        string s = string.Empty;
        switch (effectid)
        {
            case 1:
                s = GameUI.Get().GetDicText(10228);
                break;
            case 2:
                s = GameUI.Get().GetDicText(10229);
                break;
            case 3:
                s = GameUI.Get().GetDicText(10230);
                break;
            case 4:
                s = GameUI.Get().GetDicText(10231);
                break;
            case 5:
                s = GameUI.Get().GetDicText(10232);
                break;
            case 6:
                s = GameUI.Get().GetDicText(10233);
                break;
            case 7:
                s = GameUI.Get().GetDicText(10234);
                break;
            case 8:
                s = GameUI.Get().GetDicText(10235);
                break;
        }
        return s;
    }
	
}
