/*
 * Binds the bag purchase dialog to BagBuyManager. Start registers the window, applies the shared
 * background and fonts, and hands over four child labels before calling Show. The button handlers
 * forward to the manager: ChangeSellNum adds a delta to the item count, Buy sends the purchase and
 * Close hides the dialog.
 */
using UnityEngine;

public class BagBuyBroad  : MonoBehaviour
{
	void Start () {
        BagBuyManager.Get().m_BagBuyBroad = this;

        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
        SetFont();

        BagBuyManager.Get().m_ItemNameLabel = transform.FindChild("nameLabel").GetComponent<UILabel>();
        BagBuyManager.Get().m_ItemNumLabel = transform.FindChild("NumLabel").GetComponent<UILabel>();
        BagBuyManager.Get().m_CostGoldLabel = transform.FindChild("goldLabel").GetComponent<UILabel>();
        BagBuyManager.Get().m_TipLabel = transform.FindChild("TipLabel").GetComponent<UILabel>();

        BagBuyManager.Get().Show(true);
	}

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        gameObject.BroadcastMessage("SetLabelSize", 25, SendMessageOptions.DontRequireReceiver);
    }

    void ChangeSellNum(int param)
    {
        // The delta is added as given; no bound is applied here.
        BagBuyManager.Get().m_ItemNum += param;
    }

    void Buy()
    {
        BagBuyManager.Get().SendBuyGoodsMsg() ;
    }

    /// <summary>
    /// The parameter is ignored.
    /// </summary>
    void Close(int param)
    {
        BagBuyManager.Get().Show(false);

    }
}
