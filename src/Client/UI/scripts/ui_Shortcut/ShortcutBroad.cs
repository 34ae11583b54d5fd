/*
 * Runs the skill shortcut bar. Start binds each ShortcutInfo slot to the player's shortcut data
 * and renders it through InitClose. Server updates arrive through UpdateSlotInfoView and
 * RecvDelShortcut, and both re-render a slot with ShowShortcut, which hides empty slots, sets
 * skill icons and refreshes cooldowns through RefreshCDSprite. A single book arrow sprite marks
 * the slot of SkillManager's last booked skill; UseShortcut and the Book methods move, show or
 * hide it. Skill ids are grouped by dividing by m_skillspellLengthx, so ids in one group share an
 * icon and count as the same skill.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShortcutBroad : MonoBehaviour {

    public Table m_skilltable;   
    public UIFont m_font;
    public Dictionary<int, ShortcutData> m_dicShortcutList;
    public ShortcutInfo m_lianjiShortcutInfo;
    /// <summary>
    /// 打书图片
    /// </summary>
    public UISprite m_BookSkillSprite;
    /// <summary>
    /// 拖拽前保存起来对应的技能按钮信息
    /// </summary>
    public ShortcutData m_lastDragShortcutData = new ShortcutData();    
    /// <summary>
    /// Slots in bar order. The index is the slot position used by messages, and the first
    /// ShortcutManager.iShortcutCount entries are bound to data.
    /// </summary>
    public List<ShortcutInfo> m_shortcutInfoList = new List<ShortcutInfo>();

    
	void Start () {
        ShortcutManager.Get().m_shortcutBroad = this;
        m_font = GameUI.Get().m_MyFont;
        // The skill atlas comes from slot 1's cooldown sprite, so that sprite must use it.
        ShortcutManager.S_SKILLATLAS = m_shortcutInfoList[1].m_cdSprite.atlas;
       
        //主界面Broad_lt锚点追随Ui相机
        gameObject.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        
        //技能表
        m_skilltable = TableManager.Get().GetTableFrom("skill_main");
        //快捷技能表
        m_dicShortcutList = GameMain.m_sGameMain.m_Me.m_Data.m_dicShortcutList;

        ((ShortcutInfo)transform.FindChild("Shortcuts/Shortcut0").GetComponent<ShortcutInfo>()).m_shortcutSprite.alpha = 0.5882353f;
        SetFont();
        // InitClose needs m_dicShortcutList, which is assigned above.
        InitClose();

        MainManager.Get().SetShortcutUI();

        //step11新手引导中-提示按1键
        NewComerGuideManager.Get().m_Dic[11].Add(11, transform.FindChild("Shortcuts/Shortcut1").gameObject);
	}
    /// <summary>
    /// 设置字体
    /// </summary>
    private void SetFont()
    {
        this.gameObject.BroadcastMessage("SetLabel", m_font, SendMessageOptions.DontRequireReceiver);
        this.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// 根据技能表信息更新图标
    /// </summary>
    public void InitClose()
    {
        //统一重置
        foreach (ShortcutInfo info in m_shortcutInfoList)
        {
            info.m_cdSprite.fillAmount = 0;
            info.m_shortcutSprite.color = Color.clear;
        }
        //根据技能表信息更新图标
        for (int i = 0; i < ShortcutManager.iShortcutCount;i++ )
        {   
            // m_dicShortcutList must contain keys 0 to iShortcutCount - 1, or the lookup throws.
            m_shortcutInfoList[i].m_shortcutdata = m_dicShortcutList[i];
            if( m_dicShortcutList[i].m_shortcutID != 0)//由SkillID得知对应技能图片
            {
                ShowShortcut(m_shortcutInfoList[i]);
            }   
        }

        // Also clears the shared page-cooldown display.
        m_lianjiShortcutInfo.m_cdSprite.fillAmount = 0;
        
    }
    /// <summary>
    /// 显示或隐藏图标
    /// </summary>
    /// <param name="scInfo"></param>
    public void ShowShortcut(ShortcutInfo scInfo)
    {
        if (scInfo.m_shortcutdata.m_shortcutID == 0)//没图标 隐藏自身
        {
            scInfo.m_cdSprite.fillAmount = 0;
            scInfo.m_shortcutSprite.color = Color.clear;
            // The arrow is hidden only when it sits exactly on this slot's local position.
            if (m_BookSkillSprite.transform.localPosition == scInfo.transform.localPosition) //打书箭头在当前快捷栏也隐藏
            {
                m_BookSkillSprite.gameObject.active = false;
            }            
            return;//快捷栏无对应技能
        }
        //有图标 刷新CD
        RefreshCDSprite(scInfo);
        if (scInfo.m_shortcutdata.m_shortcutType == 1)//技能类型1 有技能Icon
        {
            scInfo.m_shortcutSprite.color = Color.white;
            // The sprite name is the skill group: with a divisor of 100, ids 2301 and 2305 both
            // show sprite "23".
            string shortcutName =(scInfo.m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx).ToString();
            scInfo.m_shortcutSprite.atlas = ShortcutManager.S_SKILLATLAS;
            scInfo.m_shortcutSprite.spriteName = shortcutName;
            scInfo.m_shortcutSprite.alpha = 0.5882353f;
            //刚显示图标时检测是否授书技能,是则授书
            if (scInfo.m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx ==
            SkillManager.Get().m_lastbookskill / SkillManager.Get().m_skillspellLengthx)
            {
                // Only the first eight slots can carry the arrow.
                int index = m_shortcutInfoList.IndexOf(scInfo);
                if (index >= 0 && index <= 7)
                    BookSkillBySlot(index);
            }
        }       

        // If the pointer is over this slot, OnHover is sent again so the hover state matches the
        // new contents.
        RaycastHit hitInfo;
        //查找光标下的选项
        if (Physics.Raycast(GameUI.Get().m_UICamera.ScreenPointToRay(Input.mousePosition), out hitInfo) && hitInfo.collider.name == scInfo.name)
        {
            scInfo.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);        
        }
        
        
    }

    public void SendDelShortcut(int slotid)
    {
        SkillDelSlotMsg msg = new SkillDelSlotMsg();
        msg.slotTypeID = 2;//2是快捷栏
        msg.slotPos = slotid;
        msg.Send();
    }
    public void RecvDelShortcut(int slotid)
    {
        m_shortcutInfoList[slotid].m_cdSprite.fillAmount = 0;
        m_shortcutInfoList[slotid].m_shortcutdata.m_shortcutID = 0;
        ShowShortcut(m_shortcutInfoList[slotid]);
    }
    /// <summary>
    /// 外部技能Button调用,使用技能
    /// </summary>
    /// <param name="slotPos"></param>
    public void UseShortcut(int slotPos)
    {
        ShortcutData data = m_shortcutInfoList[slotPos].m_shortcutdata;
        if (data.m_shortcutID != 0)
        {
            //流光溢彩不能放技能
            if (LunHuiShiLianPrepareManager.Get().m_isOpen)
            {
                ScreenFlowWordMgr.Get().Add(23012);
                return;
            }

            if (data.m_shortcutType == 1)//技能类型1 有技能Icon
            {
                // When a different skill is used, the arrow is cleared from the old booked skill
                // before SkillManager books the new one.
                int _skillID = data.m_shortcutID;
                if (_skillID != SkillManager.Get().m_lastbookskill)
                {
                    //收书技能
                    BookFinish(SkillManager.Get().m_lastbookskill);
                    //出书技能
                    SkillManager.Get().BookSkill(slotPos, data.m_shortcutID);
                }
            }
        }
    }
    public void UpdateSlotInfoView(int slotPos, int shortcutType, int shortcutId ,int channelid)
    {
       
        ShortcutInfo scInfo = m_shortcutInfoList[slotPos];
        scInfo.m_shortcutdata.m_shortcutType = shortcutType;
        //技能id
        if (shortcutId != 0)
        {
            // Normalises the id to the first id in its group: with a divisor of 100, 2305 becomes
            // 2301. Zero stays zero and marks an empty slot.
            scInfo.m_shortcutdata.m_shortcutID =
                (shortcutId / SkillManager.Get().m_skillspellLengthx) * SkillManager.Get().m_skillspellLengthx + 1;
        }
        else
        {
            scInfo.m_shortcutdata.m_shortcutID = shortcutId;
        }
        //技能CD channelid
        scInfo.m_shortcutdata.m_cdchannel = channelid;
        //刷新控制图标显示
        ShowShortcut(scInfo);
    }
    /// <summary>
    /// 刷新所有图标的CD
    /// </summary>
    public void RefreshAllCDSprites()
    {
        foreach (ShortcutInfo shortcutinfo in m_shortcutInfoList)
        {
            // Slots with no data are skipped.
            if (shortcutinfo.m_shortcutdata != null)
            {
                RefreshCDSprite(shortcutinfo);
            }

        }
    }

    /// <summary>
    /// 刷新冷却窗口
    /// </summary>
    public void RefreshCDSprite(ShortcutInfo scInfo)
    {
        
        scInfo.m_cdSprite.fillAmount = 0;
        if (scInfo.m_shortcutdata.m_shortcutType == 1)//技能
        {
            // For skills, the skill's own cooldown channel replaces the stored one.
            SkillAttr skillattr = SkillManager.Get().GetSkillByID(scInfo.m_shortcutdata.m_shortcutID);
            if (skillattr != null)
            {
                //技能通道覆盖整页面CD的通道
                scInfo.m_shortcutdata.m_cdchannel = skillattr.m_waitCDChannel;
            }

        }

        // A channel above 1 fills the slot's own sprite. When percent is still 0 (channel 0 or 1,
        // or the slot's cooldown has ended), the page cooldown on channel 1 is shown on
        // m_lianjiShortcutInfo instead. Example: channel 5 at 40 percent fills this slot and
        // leaves the page display as it was.
        float percent = 0;
        //大于1通道的技能才需要刷新图标自身的CD 
        //大于2通道的物品才都需要刷新图标自身的CD
        if (scInfo.m_shortcutdata.m_cdchannel > 1)//0通道为无CD，1通道为页面CD，物品通道为 物品id+1
        {
            percent = CDManager.Get().GetCDPercent(scInfo.m_shortcutdata.m_cdchannel);
            scInfo.m_cdSprite.fillAmount = percent;
        }

        //小于等于1通道的才需要刷新页面CD
        if (percent == 0)
        {
            percent = CDManager.Get().GetCDPercent(1);
            m_lianjiShortcutInfo.m_cdSprite.fillAmount = percent;
        }


    }   

    /// <summary>
    /// 根据编号打书
    /// </summary>
    /// <param name="slotPos"></param>
    public void BookSkillBySlot(int slotPos)
    {
        // slotPos must be a valid index into m_shortcutInfoList.
        m_BookSkillSprite.transform.localPosition = m_shortcutInfoList[slotPos].transform.localPosition;
        m_BookSkillSprite.gameObject.active = true;
    }
    /// <summary>
    /// 根据技能ID打书
    /// </summary>
    /// <param name="skillid"></param>
    public void BookSkillBySkill(int skillid)
    {
        // The first slot in the same group gets the arrow. With no match the arrow is left
        // unchanged.
        for (int i = 0; i < m_shortcutInfoList.Count; i++)
        {
            if (m_shortcutInfoList[i].m_shortcutdata.m_shortcutID != 0 && (m_shortcutInfoList[i].m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx ==
                    skillid / SkillManager.Get().m_skillspellLengthx))
            {
                m_BookSkillSprite.transform.localPosition = m_shortcutInfoList[i].transform.localPosition;
                m_BookSkillSprite.gameObject.active = true;
                break;
            }
        }
    }
    /// <summary>
    /// 找不到技能时，技能打书状态取消
    /// </summary>
    /// <param name="skillid"></param>
    public void BookFinish(int skillid)
    {
        // The arrow is hidden and m_lastbookskill reset to 0 only when some slot holds the group;
        // otherwise both stay as they were.
        foreach(ShortcutInfo info in m_shortcutInfoList)
        {
            if (info.m_shortcutdata.m_shortcutID != 0 && (info.m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx ==
                    skillid / SkillManager.Get().m_skillspellLengthx))
            {
                m_BookSkillSprite.gameObject.active = false;
                SkillManager.Get().m_lastbookskill = 0;
                break;
            }
        }


    }
    
  
}
