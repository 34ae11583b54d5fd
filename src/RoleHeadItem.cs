/*
 * One selectable head in the role list. Awake binds the head, selection and rank sprites to the
 * heads atlas, m_PinJie updates the rank badge, and a click tells the role board to select m_iID.
 */
using UnityEngine;

/// <summary>
/// 武将头像图片,个数为数据库中的个数
/// </summary>
public class RoleHeadItem : MonoBehaviour
{
    public int m_iID;
    public UISlicedSprite m_sprHead;
    public UISprite m_sprHeadSel;
    UISprite m_sprPinJie;
    int mPinJie = 0;
    /// <summary>
    /// The setter writes to m_sprPinJie, so it must not run before Awake has found that sprite.
    /// </summary>
    public int m_PinJie
    {
        get { return mPinJie; }
        set {
            mPinJie = value;
            // Rank 0 hides the badge but still sets its sprite name, while any other rank shows
            // it, and both then resize pixel-perfect.
            m_sprPinJie.alpha = mPinJie == 0 ? 0 : 1; 
            m_sprPinJie.spriteName = GeneralItem.GetPinJiePicName(mPinJie);
            m_sprPinJie.MakePixelPerfect();
        }
    }
    static GameObject m_SelectGO;//被选中的
    void Awake()
    {
        m_sprHead = transform.FindChild("Sprite (head)").GetComponent<UISlicedSprite>();
        m_sprHeadSel = transform.FindChild("Sprite (headsel)").GetComponent<UISprite>();
        m_sprPinJie = transform.FindChild("Sprite (pinjie)").GetComponent<UISprite>();
        m_sprHead.atlas = m_sprPinJie.atlas = GameUI.Get().m_HeadsAtlas;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnClick()
    {
        if (RoleManager.Get().m_Broad != null)
        {
            RoleManager.Get().m_Broad.SetSelectObj(m_iID);
        }
    }
}
