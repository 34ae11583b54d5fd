/*
 * Runs a two-panel activity board. On start, it hands itself to its manager, joins GameUI's game
 * list, fills the static labels with dictionary text and shows the activity panel. Panels are
 * shown or hidden by setting localScale to one or zero, and DealCloseButton reads that same scale
 * to decide what closing does. The activity panel lists per-activity costs from the manager's data
 * and sends a buy request after a currency check. The award panel fills item slots for the tab
 * index that ChangeAwardScene stores in the manager before InitAwardScene reads it.
 */
using UnityEngine;
using System.Collections;

public class DingHaiShenZhenBroad : MonoBehaviour {
    public Transform m_ActivityInfoPanel;
    public Transform m_AwardInfoPanel;
    public UISprite[] m_NeedleGetedSprite;
    public UISprite[] m_NeedleButtonStateSprite;
    public UILabel[] m_NeedleCostMoney;
    public UILabel m_ActivityTimeLabel;
    public UILabel m_ActivityInfoLabel;
    public Transform[] m_AwardItemList;
    public UISprite[] m_AwardStateSprite;
    public UISprite[] m_AwardButtonSprite;
    public int m_GetedNeedleIndex;
    void Start()
    {
        DingHaiShenZhenManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(DingHaiShenZhenManager.Get());
        SetFont();
        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
        transform.FindChild("ActivityInfoPanel/TipLabel").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10588);
        transform.FindChild("ActivityInfoPanel/Group0/TakenButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10589);
        transform.FindChild("ActivityInfoPanel/Group1/TakenButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10589);
        transform.FindChild("ActivityInfoPanel/Group2/TakenButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10589);
        transform.FindChild("ActivityInfoPanel/ActivityInfo/ViewAwardButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10590);
        transform.FindChild("AwardInfoPanel/TipLabel").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10587);
        InitScene();
    }
	
	// 设置文本字体
    void SetFont()
    {
        // Sends the font id and size to every child component that has these methods;
        // DontRequireReceiver keeps children without them from raising errors.
        gameObject.BroadcastMessage("SetLabel", -4, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    void DealCloseButton()
    {
        // Closing from the activity panel hides the whole board through the manager, while closing
        // from the award panel only returns to the activity panel.
        if (m_ActivityInfoPanel.localScale == Vector3.one)
        {
            DingHaiShenZhenManager.Get().Show(false);
        }
        else if (m_AwardInfoPanel.localScale == Vector3.one)
        {
            m_ActivityInfoPanel.localScale = Vector3.one;
            m_AwardInfoPanel.localScale = Vector3.zero;
        }
    }

    void InitScene()
    {
        InitMainScene();
        m_ActivityInfoPanel.localScale = Vector3.one;
        m_AwardInfoPanel.localScale = Vector3.zero;
    }

    void InitMainScene()
    {
        // -1 means no needle taken; when several entries are flagged, the loop leaves the index of
        // the last one.
        DingHaiShenZhenManager.Get().m_GetedNeedleIndex = -1;
        for (int i = 0; i < DingHaiShenZhenManager.Get().m_ActivityCount; ++i)
        {
            if (DingHaiShenZhenManager.Get().m_ActivityData[i].m_NeedleGetedState)
            {
                DingHaiShenZhenManager.Get().m_GetedNeedleIndex = i;
            }
            // m_NeedleCostMoney needs at least m_ActivityCount entries; the time and content
            // labels are overwritten on each pass, so they end up showing the last activity.
            m_NeedleCostMoney[i].text = DingHaiShenZhenManager.Get().m_ActivityData[i].m_CostMoney;
            m_ActivityTimeLabel.text = string.Format(GameUI.Get().GetDicText(10586), DingHaiShenZhenManager.Get().m_ActivityData[i].m_BeginDate, DingHaiShenZhenManager.Get().m_ActivityData[i].m_EndDate);
            m_ActivityInfoLabel.text = DingHaiShenZhenManager.Get().m_ActivityData[i].m_Content;
        }
    }

    void InitAwardScene()
    {
        // These checks cover null or empty data but not whether m_AwardSceneIndex is within range.
        if (DingHaiShenZhenManager.Get().m_ActivityData != null
            && DingHaiShenZhenManager.Get().m_ActivityData.Length != 0
            && DingHaiShenZhenManager.Get().m_ActivityData[DingHaiShenZhenManager.Get().m_AwardSceneIndex] != null
            && DingHaiShenZhenManager.Get().m_ActivityData[DingHaiShenZhenManager.Get().m_AwardSceneIndex].m_AwardItem != null)
        {
            ArrayList[] tempAward = DingHaiShenZhenManager.Get().m_ActivityData[DingHaiShenZhenManager.Get().m_AwardSceneIndex].m_AwardItem;
            for (int i = 0; i < tempAward.Length; ++i)
            {
                // Each award group has one list transform whose child slots are filled in order.
                // With 2 items and 4 slots, slots 0 and 1 are refreshed and 2 and 3 are cleared;
                // an item whose itemNumber is 0 also clears its slot.
                Transform tempT = m_AwardItemList[i];
                int count = tempT.GetChildCount();
                for (int j = 0; j < count; ++j)
                {
                    BagItemBroad tempItem = tempT.GetChild(j).GetComponent<BagItemBroad>();
                    if (j < tempAward[i].Count && (tempAward[i][j] as Item).attribute_normal.itemNumber != 0)
                    {
                        tempItem.Refresh(tempAward[i][j] as Item);
                    }
                    else
                    {
                        tempItem.clear();
                    }
                }

                if (DingHaiShenZhenManager.Get().m_ActivityData[DingHaiShenZhenManager.Get().m_AwardSceneIndex].m_AwardState[i])
                {
                    m_AwardStateSprite[i].enabled = true;
                }
                else
                {
                    m_AwardStateSprite[i].enabled = false;
                }
            }
        }
    }

    public void SetCanGetNeedleButtonState(int GetedNeedleIndex)
    {
        // With -1, every button is white and clickable and no taken marker shows. Otherwise every
        // button is grayed out with its collider off, and only the matching index shows the
        // marker.
        if (GetedNeedleIndex == -1)
        {
            for (int i = 0; i < DingHaiShenZhenManager.Get().m_ActivityCount; ++i)
            {
                m_NeedleButtonStateSprite[i].color = Color.white;
                m_NeedleButtonStateSprite[i].transform.parent.GetComponent<BoxCollider>().enabled = true;
                m_NeedleGetedSprite[i].enabled = false;
            }
        }
        else
        {
            for (int i = 0; i < DingHaiShenZhenManager.Get().m_ActivityCount; ++i)
            {
                m_NeedleButtonStateSprite[i].color = Color.gray;
                m_NeedleButtonStateSprite[i].transform.parent.GetComponent<BoxCollider>().enabled = false;
                if (i == GetedNeedleIndex)
                {
                    m_NeedleGetedSprite[i].enabled = true;
                }
                else
                {
                    m_NeedleGetedSprite[i].enabled = false;
                }
            }
        }
    }

    void DealClickGetNeedle(int param)
    {
        // The cost is stored as a string and parsed here; if it exceeds the player's YuanBao, a
        // shortage message is shown and no request is sent.
        if (System.Convert.ToInt32(DingHaiShenZhenManager.Get().m_ActivityData[param].m_CostMoney) > GameMain.m_sGameMain.m_Me.GetYuanBao())
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }
        m_GetedNeedleIndex = param;
        SeRecvNM_ASKBUY_SEAMARKETACTIVITY tempSend = new SeRecvNM_ASKBUY_SEAMARKETACTIVITY();
        // The request type is one-based, so clicking entry 0 sends type 1.
        tempSend.m_Type = (byte)(param + 1);
        tempSend.Send();
    }

    void DealClickAward()
    {
        m_ActivityInfoPanel.localScale = Vector3.zero;
        m_AwardInfoPanel.localScale = Vector3.one;
        // Opening the award panel always starts on tab 0.
        ChangeAwardScene(0);
    }

    void ChangeAwardScene(int param)
    {
        DingHaiShenZhenManager.Get().m_AwardSceneIndex = param;
        for (int i = 0; i < m_AwardButtonSprite.Length; ++i)
        {
            if (i == param)
            {
                // The selected tab has every '1' in its sprite name replaced by '2', and the other
                // tabs get the reverse; MakePixelPerfect then resizes each sprite to its new
                // image.
                m_AwardButtonSprite[i].spriteName = m_AwardButtonSprite[i].spriteName.Replace('1', '2');
            }
            else
            {
                m_AwardButtonSprite[i].spriteName = m_AwardButtonSprite[i].spriteName.Replace('2', '1');
            }
            m_AwardButtonSprite[i].MakePixelPerfect();
        }
        InitAwardScene();
    }
}
