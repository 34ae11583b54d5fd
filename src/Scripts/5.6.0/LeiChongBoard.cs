using UnityEngine;


/// <summary>
/// Holds the scene references of the cumulative charge panel for LeiChongBoardManager.
/// </summary>
public class LeiChongBoard : MonoBehaviour
{
    //成员

    //关闭按钮
    public Transform closeButton;
    //充值按钮
    public Transform chargeButton;
    //昨日累充按钮
    public Transform takenButton;
    //左切换按钮
    public Transform leftButton;
    //右切换按钮
    public Transform rightButton;
    //详细描述文本
    public Transform detailText;
    //物品item
    public Transform item;
    //当前档次文本
    public Transform currentLevel;
    //下一档次文本
    public Transform nextLevel;
    //还差金额文本
    public Transform needCharge;

    //Label
    public Transform Common;
	public Transform takenLabel;

	public Transform modelView;
    //构造函数
    void Awake()
    {
        //获取A - G Board管理类,并将自己设置为自身的board
        LeiChongBoardManager.Get().m_Board = this;

        // Done in Awake so the manager has the board before any Start runs.
        GameUI.Get().m_GameList.Add(LeiChongBoardManager.Get());
    }
}
