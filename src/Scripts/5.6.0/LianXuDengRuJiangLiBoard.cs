/*
 * On Awake registers itself with its manager, adds the manager to GameUI's list, and registers its
 * Self/Sign child with the newcomer guide under key 16, step 3.
 */
using UnityEngine;

public class LianXuDengRuJiangLiBoard : MonoBehaviour
{
//成员

//关闭按钮
public Transform m_Close;
//当前物品
public Transform[] m_CurItems;
//签到
public Transform m_LoginSign;
//天数
public Transform m_Days;
public Transform m_DaysProgress;
public Transform m_Description;
public Transform m_DescriptionAward;
public Transform m_Tips;
public Transform m_RewardTitle;
//构造函数
    void Awake()
    {
        //获取A - G Board管理类,并将自己设置为自身的board
        LianXuDengRuJiangLiManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(LianXuDengRuJiangLiManager.Get());

        ///添加引导信息
        NewComerGuideManager.Get().m_Dic[16].Add(3, transform.FindChild("Self/Sign").gameObject);
    }
}
