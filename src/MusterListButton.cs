/*
 * Routes a click by object name: "Button(vip)" opens the VipAndLeiChongBoardManager board, "head"
 * calls SetHideButs on the main board if it exists, and "Image Button" opens recharge.
 */
using UnityEngine;

public class MusterListButton : MonoBehaviour {
    public long guid;
    public string objname;
    void OnClick()
    {
        if (gameObject.name == "Button(vip)")
        {
            VipAndLeiChongBoardManager.Get().Show(true);
        }
        else if (gameObject.name == "head")
        {
            if (MainManager.Get().m_Broad != null)
            {
                MainManager.Get().m_Broad.SetHideButs();
            }
        }
        else if (this.name.Equals("Image Button"))
        {
            RechargeManager.Get().Show(true);
        }
    }
}
