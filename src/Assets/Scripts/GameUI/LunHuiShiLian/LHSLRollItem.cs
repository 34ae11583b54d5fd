/*
 * Drives the countdown and choice buttons for one dropped item. OnEnable starts the timer, Update
 * counts down and abandons the item at zero, and OnClick hides the parent and passes the choice to
 * the board.
 */
using UnityEngine;

public class LHSLRollItem : DragWinProc {

    public UISlider remainSlider;
    public RecvDropItemInfo rdii;
    public BagItemBroad m_item;
    public ETimer eTimer = new ETimer();
    public UILabel m_timeLabel;
    private float interval = 0.5f;

    void Update()
    {
        if(null != rdii && rdii.remaintime <=0)
        {
            eTimer.Reset();
            LunHuiShiLianRollItemManager.Get().m_Board.DealDropItem(rdii, RollItemOperateType.ABANDON);
            return;
        }
        // Only the object named Slider counts down, by 0.5 per tick. With dropdealtime 10 and 7.5
        // left, the slider shows 0.75 and the label shows 7, because the cast truncates.
        if (eTimer.TimePass(interval) && transform.name == "Slider" && null != rdii)
        {
            rdii.remaintime -= interval;
            if (rdii.remaintime < 0)
            {
                rdii.remaintime = 0;
            }
            remainSlider.sliderValue = rdii.remaintime / LunHuiShiLianRollItemManager.Get().m_Data.dropdealtime;
            if (null != m_timeLabel)
            {
                m_timeLabel.text = ((int)rdii.remaintime).ToString();
            }
        }
    }

    void OnClick()
    {
        // The parent is hidden before the choice is sent, and names here must match exactly.
        this.transform.parent.gameObject.SetActiveRecursively(false);
        
        if(transform.name == "Yes Button")
        {
            LunHuiShiLianRollItemManager.Get().m_Board.DealDropItem(rdii, RollItemOperateType.REQUIREMENT);
        }
        else if(transform.name == "No Button")
        {
            LunHuiShiLianRollItemManager.Get().m_Board.DealDropItem(rdii, RollItemOperateType.ABANDON);
        }
    }

    void OnEnable()
    {
        eTimer.Start();
    }
}
