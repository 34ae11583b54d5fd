/*
 * Holds VIP board widget references; Awake registers the board with VipBoardManager, adds that
 * manager to the GameUI list, and enters it into the newcomer guide.
 */
using UnityEngine;

public class VipBoard : MonoBehaviour
{
    public Transform chargeButton;
    public Transform closeButton;
    public Transform currentLevel;
    public Transform Common;
    public Transform detailText;
    public Transform item;
    public Transform leftButton;
    public Transform modelView;
    public Transform nextLevel;
    public Transform needCharge;
    public Transform rightButton;
    public Transform takenButton;
    public Transform takenLabel;

    private void Awake()
    {
        VipBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(VipBoardManager.Get());
        // Stored under key 0x10, entry 10 of the newcomer guide lookup.
        NewComerGuideManager.Get().m_Dic[0x10].Add(10, base.gameObject);
    }
}
