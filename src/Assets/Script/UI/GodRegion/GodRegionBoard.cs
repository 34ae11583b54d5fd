/*
 * Drives the region tag window. Awake registers it with GodRegionManager and GameUI and caches its
 * eight tags, arrow sprites and scroll strip by child path. Start styles the window, reopens every
 * tag and lets the manager handle its stored tag. Update shows the arrows from the strip's
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodRegionBoard : MonoBehaviour {

    public Transform m_tfPlay;

    public UICheckbox m_CheckSky;
    public UICheckbox m_CheckHell;
    public UICheckbox m_CheckDan;
    public UICheckbox m_CheckDouFaChang;
    public UICheckbox m_CheckChangAn;
    public UICheckbox m_CheckBaoXiangGuo;
    public UICheckbox m_CheckNvErGuo;
    public UICheckbox m_CheckPaiHangBang;

    public List<UISprite> m_PubList = new List<UISprite>();

    UISprite m_sprLeft;
    UISprite m_sprRight;

    Transform target;
    List<GodRegionTag> m_TagList = new List<GodRegionTag>();

    void Awake()
    {
        GodRegionManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(GodRegionManager.Get());

        m_tfPlay = transform.FindChild("Play");

        // Fields are bound by child index, not name order: Check1 is DouFaChang and Check3 is
        // Hell, so reordering the prefab means changing these paths.
        m_CheckSky = transform.FindChild("Tag/Item/Check0").GetComponent<UICheckbox>();
        m_CheckDouFaChang = transform.FindChild("Tag/Item/Check1").GetComponent<UICheckbox>();
        m_CheckDan = transform.FindChild("Tag/Item/Check2").GetComponent<UICheckbox>();
        m_CheckHell = transform.FindChild("Tag/Item/Check3").GetComponent<UICheckbox>();
        m_CheckChangAn = transform.FindChild("Tag/Item/Check4").GetComponent<UICheckbox>();
        m_CheckBaoXiangGuo = transform.FindChild("Tag/Item/Check5").GetComponent<UICheckbox>();
        m_CheckNvErGuo = transform.FindChild("Tag/Item/Check6").GetComponent<UICheckbox>();
        m_CheckPaiHangBang = transform.FindChild("Tag/Item/Check7").GetComponent<UICheckbox>();

        m_sprLeft = transform.FindChild("BG/Sprite (jiantouleft)").GetComponent<UISprite>();
        m_sprRight = transform.FindChild("BG/Sprite (jiantouright)").GetComponent<UISprite>();

        target = transform.FindChild("Tag/Item");

        // Each of Check0 to Check7 must carry a GodRegionTag, because CheckOpen dereferences every
        // entry.
        for (int i = 0; i < 8; i++)
        {
            GodRegionTag tag = transform.FindChild("Tag/Item/Check" + i).GetComponent<GodRegionTag>();
            m_TagList.Add(tag);
        }
    }

    void Start()
    {
        foreach (UISprite sprite in m_PubList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // m_PubList needs at least two entries; the first two receive the two background colours.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        m_PubList[1].color = GameUI.Get().m_BGColor2;

        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);

        CheckOpen();

        GodRegionManager.Get().ProEvent(GodRegionManager.Get().m_openTag);
    }

    /// <summary>
    /// Switches back to the ranking tag through the manager, then reopens every tag.
    /// </summary>
    public void Reset()
    {
        GodRegionManager.Get().ProEvent(EMGODREGIONTAG.TAG_PAIHANGBANG);
        CheckOpen();
    }

    /// <summary>
    /// Marks every tag open: hides its gray overlay, clears its open text and enables its collider
    /// so it can be clicked.
    /// </summary>
    public void CheckOpen()
    {
        foreach (GodRegionTag tag in m_TagList)
        {
            tag.m_sprGray.alpha = 0f;
            tag.m_lblOpen.text = string.Empty;
            tag.collider.enabled = true;
        }
    }

    /// <summary>
    /// Arrows follow the strip's x: above -5 the left arrow hides, below -410 the right one does.
    /// For example, x = 0 hides left and shows right, x = -200 shows both, and x = -420 shows left
    /// and hides right.
    /// </summary>
    void Update()
    {
        if (target != null)
        {
            if (target.localPosition.x > -5f)
            {
                m_sprLeft.alpha = 0f;
            }
            else
            {
                m_sprLeft.alpha = 1f;
            }
            if (target.localPosition.x < -410f)
            {
                m_sprRight.alpha = 0f;
            }
            else
            {
                m_sprRight.alpha = 1f;
            }
        }
    }

    private void Close
        ()
    {
        GodRegionManager.Get().ExitGodRegion();
    }
}
