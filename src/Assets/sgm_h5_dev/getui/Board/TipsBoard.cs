/*
 * Registers the board with TipsBoardManager and the game UI list on Awake.
 */
using UnityEngine;

public class TipsBoard : MonoBehaviour
{
   public Transform tips;

    void Awake()
    {
        TipsBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(TipsBoardManager.Get());
    }
}
