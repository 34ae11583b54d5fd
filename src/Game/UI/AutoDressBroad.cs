/*
 * Shows one newly obtained piece of equipment with a wear button. Start registers the board with
 * AutoDressManager and refreshes its list. ItemShow fills the slot from the first entry of
 * m_showList and restarts a five-second timer, and Update sends the item to the bag through
 * FlyToBag once that timer passes.
 */
using UnityEngine;

/// <summary>
/// 自动穿装备界面
/// </summary>
public class AutoDressBroad : MonoBehaviour
{
    public BagItemBroad m_equip;
    public UILabel m_nameLabel;
    private UIFont font;
    public ETimer m_eTimer = new ETimer();
    float showtime = 5f;
    void Start()
    {
        AutoDressManager.Get().m_adBroad = this;
        gameObject.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        GameUI.Get().m_GameList.Add(AutoDressManager.Get());
        AutoDressManager.Get().UpdateList();
        font = GameUI.Get().m_MyFont;
        SetFont();
    }

    private void SetFont()
    {
        m_nameLabel.SetLabel(font);
        m_nameLabel.SetLabelSize(22);
    }

    void Update()
    {
        if (m_eTimer.TimePass(showtime))
        {
            m_eTimer.Stop();
            AutoDressManager.Get().FlyToBag();
        }
    }
    // The prefab's wear button.
    void DressUp()
    {
        AutoDressManager.Get().DressUp();
    }

    /// <summary>
    /// 物品显示隐藏
    /// </summary>
    public void ItemShow(bool isshow)
    {
        if (isshow)
        {
            // m_showList must hold at least one item when showing. Restarting the timer gives each
            // shown item a full five seconds.
            m_nameLabel.text = AutoDressManager.Get().m_showList[0].attribute_normal.name;
            m_equip.idForTask = (int)AutoDressManager.Get().m_showList[0].attribute_normal.itemNumber;
            m_equip.RefreshForTask(0);
            m_equip.m_broadType = eBroadType.WHERE_DRESS;
            m_equip.gameObject.SetActiveRecursively(true);
            m_eTimer.Stop();
            m_eTimer.Start();
        }
        else
        {
            m_eTimer.Stop();
        }
    }
}
