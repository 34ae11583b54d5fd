/*
 * Registers this board with VipAndLeiChongBoardManager on Awake and adds that manager to the
 * GameUI game list.
 */
using UnityEngine;

public class VipAndLeiChongBoard : MonoBehaviour
{
    public Transform closeButton;
    public Transform common;
    public Transform vipTab;
    public Transform lcTab;

    private void Awake()
    {
        VipAndLeiChongBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(VipAndLeiChongBoardManager.Get());
    }
}
