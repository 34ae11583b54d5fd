/*
 * Links this dialog to EquipEffectManager when it wakes. It registers the manager in GameUI's game
 * list, applies the shared font, size 28 and background, and records the Select panel and each
 * TipLabel child's y position. Then it shows the dialog; Exit hides it.
 */
using UnityEngine;

public class EquipEffectBroad : MonoBehaviour
{
	void Awake()
	{
        EquipEffectManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(EquipEffectManager.Get());

        SetFont();         
        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));

        EquipEffectManager.Get().m_SelectPanel=transform.FindChild("Select");
        Transform ChildTran=transform.FindChild("TipLabel") ;
        int nCount=ChildTran.GetChildCount();
        EquipEffectManager.Get().m_TipLabelY=new float[nCount];
        for(int i=0; i<nCount; i++)
        {
            // Each child must be named by its index, from "0" up to nCount-1. Child i gets
            // dictionary text 10533+i, so child "2" shows entry 10535.
            ChildTran.FindChild(i.ToString()).GetComponent<UILabel>().text=GameUI.Get().GetDicText(10533+i);
            EquipEffectManager.Get().m_TipLabelY[i]=ChildTran.FindChild(i.ToString()).localPosition.y;
        }
        EquipEffectManager.Get().Show(true);
	}
 
   
    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 28, SendMessageOptions.DontRequireReceiver);
    }
    void Exit()
    {
        EquipEffectManager.Get().Show(false);
    }

}
