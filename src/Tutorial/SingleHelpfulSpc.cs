/*
 * Fills one master's row of partner slots: the name, a marker if that guid is in the local
 * player's friend list, one slot per partner, and cleared leftover slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class SingleHelpfulSpc : MonoBehaviour {   
    public UILabel m_spcNameLabel;
    public UISprite m_YouSprite;

    public List<SingleHelpfulPartner> m_partnerList = new List<SingleHelpfulPartner>();
    
    public void ShowSpcPartners(HelpfulSpc helpfulSpcInfo)
    {
        m_spcNameLabel.text = helpfulSpcInfo.strMasterName;
        m_YouSprite.gameObject.active = false;
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_friendList[i].guid == helpfulSpcInfo.iSpcGuid)
            {
                m_YouSprite.gameObject.active = true;
                break;
            }
        }

        // The inner foreach fills slots from i onward, using each key as the partner id and its
        // value as the level, and advances i; the --i cancels the outer ++. With three slots and
        // two partners, slots 0 and 1 are filled and slot 2 is cleared.
        for (int i = 0; i < m_partnerList.Count; i++)
        {
            if (helpfulSpcInfo.SpcHelpfulPartnerDic.Count - 1 >= i)
            {
                foreach (int key in helpfulSpcInfo.SpcHelpfulPartnerDic.Keys)
                {
                    if (i >= m_partnerList.Count)
                        break;
                    m_partnerList[i].ShowListHelpfulPartner(helpfulSpcInfo.iSpcGuid, key, helpfulSpcInfo.SpcHelpfulPartnerDic[key]);
                    ++i;
                }
                --i;
            }
            else
            {
                m_partnerList[i].Clear();
            }
        }
    }
}
