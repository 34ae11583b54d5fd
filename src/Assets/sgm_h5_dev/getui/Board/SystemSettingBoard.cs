/*
 * Awake registers the board with its manager and the game UI list. In Start, if the newcomer
 * helper board exists, the board is placed under it at a fixed local offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SystemSettingBoard : MonoBehaviour
{
    public Transform music;
    public Transform soundEffect;
    public Transform sceneEffect;
    public Transform attackEffect;
    public Transform hideOtherPlayer;
    public Transform weiboSina;
    public Transform weiboTencent;
    public Transform close;
    public List<UISprite> setList;
    public List<UISprite> setColorList;

    void Awake()
    {
        SystemSettingBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(SystemSettingBoardManager.Get());
    }

    void Start()
    {
        if (NewComerHelperManager.Get().m_NewComerHelperBroad != null)
        {
            transform.parent = NewComerHelperManager.Get().m_NewComerHelperBroad.transform;
            // Set after reparenting, so the offset is relative to the helper board.
            transform.localPosition = new Vector3(163f, -21.5f, -5f);
        }
    }
}
