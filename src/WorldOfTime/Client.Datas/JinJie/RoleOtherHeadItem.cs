/*
 * A head icon that, when clicked, passes its master GUID and partner ID to the RoleOtherManager
 * board. Setting m_PinJie shows the matching rank badge.
 */
using UnityEngine;

public class RoleOtherHeadItem : MonoBehaviour
{

    void Awake()
    {
        m_sprHead = transform.FindChild("Sprite (head)").GetComponent<UISlicedSprite>();
        m_sprHeadSel = transform.FindChild("Sprite (headsel)").GetComponent<UISprite>();
        m_sprPinJie = transform.FindChild("Sprite (pinjie)").GetComponent<UISprite>();

        // The badge and the head both use the heads atlas, so every rank sprite name must exist
        // there.
        m_sprPinJie.atlas = m_sprHead.atlas = GameUI.Get().m_HeadsAtlas;
    }

    void OnClick()
    {
        if (RoleOtherManager.Get().m_Broad != null)
        {
            RoleOtherManager.Get().m_Broad.SetSelectObj(m_MasterGUID, m_iPartnerId);
        }
    }



    public long m_MasterGUID;  
    public int m_iPartnerId; 
    public UISlicedSprite m_sprHead;
    public UISprite m_sprHeadSel;        
    
    RoleOtherManager m_Manager;

    UISprite m_sprPinJie;
    int mPinJie = 0;
    public int m_PinJie
    {
        get { return mPinJie; }
        set
        {
            mPinJie = value;
            // Rank 0 hides the badge with alpha 0 but still sets its sprite name and size.
            m_sprPinJie.alpha = mPinJie == 0 ? 0 : 1;
            m_sprPinJie.spriteName = GeneralItem.GetPinJiePicName(mPinJie);
            m_sprPinJie.MakePixelPerfect();
        }
    }

}
