/*
 * Binds the guard-war window to GuardWarManager, which holds its panel and label references and
 * shared state. Start registers the manager, fills those references by child path and writes the
 * header texts, then calls Show(true), so every reference exists before the manager draws. The tip
 * and honour panels are shown one at a time by scaling one to one and the other to zero.
 * DealHonour and DealHonourBack switch between them and record the mode in m_BroadType. The enter
 * and award buttons send network requests.
 */
using UnityEngine;

public class GuardWarBroad : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GuardWarManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(GuardWarManager.Get());
        SetFont();

        // The panels and the honour scroll content are looked up once here; later handlers use the
        // manager's copies.
        GuardWarManager.Get().m_TipPanel = transform.FindChild("TipPanel").gameObject;
        GuardWarManager.Get().m_HonourPanel = transform.FindChild("HonourPanel").gameObject;
        GuardWarManager.Get().m_HonourScrollObj = transform.FindChild("HonourPanel/ScrollPanel/GameObject").gameObject;

        GameUI.Get().SetPublicBg(GuardWarManager.Get().m_TipPanel.transform.FindChild("BgPanel/PublicBgPanel"));

        GuardWarManager.Get().m_RemainLabel = GuardWarManager.Get().m_TipPanel.transform.FindChild("RemainLabel").GetComponent<UILabel>();
        GuardWarManager.Get().m_Start1Label = GuardWarManager.Get().m_TipPanel.transform.FindChild("Start1Label").GetComponent<UILabel>();
        GuardWarManager.Get().m_Start2Label = GuardWarManager.Get().m_TipPanel.transform.FindChild("Start2Label").GetComponent<UILabel>();
        GuardWarManager.Get().m_TipLabel = GuardWarManager.Get().m_TipPanel.transform.FindChild("TipLabel").GetComponent<UILabel>();
        GuardWarManager.Get().m_MyselfScoreLabel = GuardWarManager.Get().m_TipPanel.transform.FindChild("TipLabel3").GetComponent<UILabel>();
        // The Cell child under the scroll content is stored as the honour row prefab.
        GuardWarManager.Get().m_HonourCellPrfab = GuardWarManager.Get().m_HonourPanel.transform.FindChild("ScrollPanel/GameObject/Cell").gameObject;

        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIndex").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12586);
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIndex").GetComponent<UILabel>().color = Color.yellow;
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIntegral").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12587);
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIntegral").GetComponent<UILabel>().color = Color.yellow;
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerName").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12588);
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerName").GetComponent<UILabel>().color = Color.yellow;

        GuardWarManager.Get().m_PageTipLabel = GuardWarManager.Get().m_HonourPanel.transform.FindChild("PagTip").GetComponent<UILabel>();

        GuardWarManager.Get().m_TipPanel.transform.FindChild("TipLabel2").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12630);

        // Passes this transform to GodRegionManager.SetParent with a zero offset before the first
        // Show.
        GodRegionManager.Get().SetParent(transform, new Vector3(0, 0, 0), GuardWarManager.Get());
        GuardWarManager.Get().Show(true);
	}

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Rewinds the scroll content to y 297 and disables any SpringPosition so a running spring does
    /// not pull it away again. It then fills the rows and the player's own row before swapping the
    /// panel scales.
    /// </summary>
    private void DealHonour()
    {
        GuardWarManager.Get().m_BroadType = GuardWarBroadType.GUARD_HONOUR;

        GuardWarManager.Get().m_HonourScrollObj.transform.localPosition = new Vector3(0, 297, 0);
        if (GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>())
        {
            GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>().enabled = false;
        }

        GuardWarManager.Get().SetDataShow(GuardWarManager.Get().m_CellDatas);
        GuardWarManager.Get().SetMyselfData(GuardWarManager.Get().m_MyselfCellData);

        GuardWarManager.Get().m_TipPanel.transform.localScale = Vector3.zero;
        GuardWarManager.Get().m_HonourPanel.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The enter request is sent only when the manager allows entry; otherwise flow text 12628 is
    /// shown.
    /// </summary>
    private void DealEnter()
    {
        if (GuardWarManager.Get().IsCanEnter())
        {
            SendNM_ACTIVITY_ENTERGUARDWARMsg msg = new SendNM_ACTIVITY_ENTERGUARDWARMsg();
            msg.Send();
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(12628);
        }
    }

    private void DealHonourReward()
    {
        SendNM_ACTIVITY_GUARDWARAWARD msg = new SendNM_ACTIVITY_GUARDWARAWARD();
        msg.Send();
    }

    /// <summary>
    /// Forwards the page step to the manager unchanged.
    /// </summary>
    private void ChangePage(int param)
    {
        GuardWarManager.Get().ChangePage(param);
    }

    /// <summary>
    /// Mirror of DealHonour: restores the tip panel and resets the honour scroll to y 297, so the
    /// next visit starts from the same position.
    /// </summary>
    private void DealHonourBack()
    {
        GuardWarManager.Get().m_BroadType = GuardWarBroadType.GUARD_TIP;

        GuardWarManager.Get().m_TipPanel.transform.localScale = Vector3.one;
        GuardWarManager.Get().m_HonourPanel.transform.localScale = Vector3.zero;

        GuardWarManager.Get().m_HonourScrollObj.transform.localPosition = new Vector3(0, 297, 0);
        if (GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>())
        {
            GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>().enabled = false;
        }
    }
}
