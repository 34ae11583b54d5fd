/*
 * Drives one partner head in a battle HUD, showing portrait, rank badge, HP and anger sliders, a
 * cooldown overlay and a died overlay. PartnerHeadsBoard binds it with SetData and resets it with
 * Clear. Each frame Update copies HP and anger either from the player's own m_GeneralDic entry or
 * from the helper partner's ObjSoldiers object, and drains the cooldown tied to the board's shared
 * m_bCDing flag. On a battleground map a click sends an unfreeze message and starts the cooldown
 * on every head, and on a teamwork map it opens the revive panel for a dead partner.
 */
using UnityEngine;
using System;

public class Partner : MonoBehaviour
{
    PartnerHeadsBoard m_HeadBoard;
    UISprite m_sprHead;
    UISprite m_sprPinJie;
    UISprite m_sprDied;
    UINewFilledSprite m_sprCD;

    //血槽
    UISlider m_Hp;

    //怒槽
    UISprite m_AngerBg;
    UISprite m_AngerForeground;
    UISlider m_Anger;

    public bool m_IsSummoned = false;

    Table m_Table;

    /// <summary>
    /// Cooldown length in seconds: the overlay loses 1/8 of its fill per second, so a full fill
    /// empties in 8 s.
    /// </summary>
    int m_TimeSpan = 8;
    int m_iPartnerId;
    public long m_PartGUID;


    private bool mDied = false;
    /// <summary>
    /// Setting true shows the overlay at alpha 0.7 and clears any cooldown fill, while false only
    /// hides the overlay.
    /// </summary>
    public bool m_isDied //阵亡状态
    {
        get { return mDied; }
        set
        {
            mDied = value;
            if (mDied)
            {
                m_sprDied.alpha = 0.7f;
                m_sprCD.fillAmount = 0f;
            }
            else
            {
                m_sprDied.alpha = 0;
            }
        }
    }
    void Awake()
    {
        m_sprHead = transform.FindChild("Sprite(head)").GetComponent<UISprite>();
        m_sprHead.atlas = GameUI.Get().m_HeadsAtlas;

        m_sprPinJie = transform.FindChild("Sprite(PinJie)").GetComponent<UISprite>();
        m_sprPinJie.atlas = GameUI.Get().m_HeadsAtlas;

        m_sprCD = transform.FindChild("Sprite(gray)").GetComponent<UINewFilledSprite>();
        m_sprDied = transform.FindChild("Sprite(died)").GetComponent<UISprite>();
        m_Hp = transform.FindChild("Slider (HP)").GetComponent<UISlider>();
        m_Anger = transform.FindChild("Slider (Anger)").GetComponent<UISlider>();
        m_AngerBg = transform.FindChild("Slider (Anger)/Background").GetComponent<UISprite>();
        m_AngerForeground = transform.FindChild("Slider (Anger)/Foreground").GetComponent<UISprite>();
        // general_main supplies each partner's icon and rank in SetData.
        m_Table = TableManager.Get().GetTableFrom("general_main");
    }

    void Start()
    {
        // Found in Start, and Update reads it without a null check, so the parent must carry
        // PartnerHeadsBoard.
        m_HeadBoard = transform.parent.GetComponent<PartnerHeadsBoard>();


    }

    void Update()
    {
        if (!m_isDied)
        {
            // Every live, unsummoned head drains its own fill while the shared flag is set, and
            // the first to reach zero clears the flag, which stops the others.
            if (m_HeadBoard.m_bCDing == true && !m_IsSummoned)
            {
                if (m_sprCD.fillAmount > 0)
                {
                    m_sprCD.fillAmount -= 1.0f / m_TimeSpan * Time.deltaTime;
                }
                else
                {
                    m_sprCD.fillAmount = 0;
                    m_HeadBoard.m_bCDing = false;
                }
            }


            // A head whose guid is the current helper's, or whose id is not in m_GeneralDic, takes
            // the helper branch instead.
            if (m_PartGUID != HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_iPartnerId))//本身武将
            {
                if (m_Hp != null)
                {
                    // Math.Max keeps a zero max HP from dividing by zero, so 300 of 1200 gives
                    // 0.25.
                    m_Hp.sliderValue = (float)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurHp / (float)Math.Max(1, GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iMaxHp);
                }

                if (m_Anger != null)
                {
                    // Anger up to 100 fills the yellow bar directly. Above 100, yellow becomes the
                    // full background and yellow2 shows the excess over 100..max, so 150 of max
                    // 200 gives (150-100)/(200-100) = 0.5.
                    if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurAnger <= 100)
                    {
                        m_AngerBg.alpha = 0;
                        m_AngerForeground.spriteName = "yellow";
                        m_Anger.sliderValue = (float)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurAnger / 100.0f;
                    }
                    else
                    {
                        m_AngerBg.alpha = 1;
                        m_AngerBg.spriteName = "yellow";
                        m_AngerForeground.spriteName = "yellow2";
                        m_Anger.sliderValue = ((float)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurAnger - 100.0f) / Mathf.Max(1, (float)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iMaxAnger - 100.0f);
                    }
                }


            }
            else if (HelpfulPartnerManager.Get().HasHelpfulPartner())//助战武将
            {
                // If ObjManager has no object for the helper guid, the sliders keep their last
                // values.
                ObjSoldiers obj = (ObjSoldiers)ObjManager.Get().GetObjByGUID(HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid);
                if (obj != null)
                {

                    if (m_Hp != null)
                    {
                        m_Hp.sliderValue = (float)obj.m_GeneralData.m_iCurHp / (float)obj.m_GeneralData.m_iMaxHp;  
                    }

                    if (m_Anger != null)
                    {
                        if (obj.GetCurMana() <= 100)
                        {
                            m_AngerBg.alpha = 0;
                            m_AngerForeground.spriteName = "yellow";
                            m_Anger.sliderValue = (float)obj.m_GeneralData.m_iCurAnger / 100.0f;
                        }
                        else
                        {
                            m_AngerBg.alpha = 1;
                            m_AngerBg.spriteName = "yellow";
                            m_AngerForeground.spriteName = "yellow2";
                            m_Anger.sliderValue = ((float)obj.m_GeneralData.m_iCurAnger - 100.0f) / Mathf.Max(1, (float)obj.m_GeneralData.m_iMaxAnger - 100.0f);
                        }
                    }

                }
            }
        }
        else
        {
            // A dead partner's HP bar is emptied every frame, while anger is left as it was.
            if (m_Hp != null)
            {
                m_Hp.sliderValue = 0f;
            }
        }

    }

    void OnClick()
    {
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
        {
            // Summoning is blocked while the shared cooldown runs or after this head has already
            // summoned.
            if (m_HeadBoard.m_bCDing != true && m_IsSummoned == false)
            {
                // This head keeps its full gray fill, because Update and BeginCD both skip
                // summoned heads.
                m_IsSummoned = true;
                m_sprCD.fillAmount = 1.0f;

                SendChallengeUnfreezeMsg msg = new SendChallengeUnfreezeMsg();
                msg.m_PartnerGuid = m_PartGUID;
                msg.Send();

                if (m_HeadBoard != null)
                {
                    // DoSummon calls BeginCD on every head, which starts the shared cooldown on
                    // the others.
                    m_HeadBoard.DoSummon();
                }

            }
        }

        // 输神坛，点击武将头像，判断是否阵亡，如果阵亡，弹出复活界面。
        else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            if (this.m_isDied)
            {
                LunHuiShiLianReliveManager.Get().Show(true, this.m_iPartnerId);
            }
        }

    }

    //在队伍中显示
    public void BeginCD()
    {
        // Only unsummoned heads start the cooldown, each from full fill.
        if (m_IsSummoned == false)
        {
            m_HeadBoard.m_bCDing = true;
            m_sprCD.fillAmount = 1.0f;
        }
    }

    public void SetData(int partnerID, bool isHelpPartner)
    {
        m_iPartnerId = partnerID;

        this.gameObject.SetActiveRecursively(true);

        // The partner id as a string keys the table, and the rank text is converted with
        // Convert.ToInt32 before picking the badge.
        m_sprHead.spriteName = m_Table.GetIniData(partnerID.ToString(), "icon");
        m_sprPinJie.spriteName = GeneralItem.GetPinJiePicName(Convert.ToInt32(m_Table.GetIniData(partnerID.ToString(), "rank")));

        if (isHelpPartner)
        {
            if (HelpfulPartnerManager.Get().HasHelpfulPartner())//助战武将
            {
                m_PartGUID = HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid;

                ObjSoldiers obj = (ObjSoldiers)ObjManager.Get().GetObjByGUID(m_PartGUID);
                // A helper with no live object is shown dead, and if the manager reports no
                // helper, m_PartGUID keeps its previous value.
                if (obj == null)
                {
                    m_isDied = true;
                }
            }
        }
        else
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_iPartnerId))//本身武将
            {
                m_PartGUID = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_i64GeneralGUID;
                MyObj myobj = ObjManager.Get().GetObjByGUID(m_PartGUID);
                // An own general with no live object in ObjManager starts as dead.
                if (myobj == null)
                {
                    m_isDied = true;
                }
            }
        }
    }

    public void Clear()
    {
        m_IsSummoned = false;
        m_sprCD.fillAmount = 0;
        this.gameObject.SetActiveRecursively(false);
        // m_isDied is reset through the property so the died overlay is hidden, and m_PartGUID is
        // not touched.
        this.m_isDied = false;
    }

}
