/*
 * One pill slot of the wing board: SetData keeps the pill's type, item id and needed count and
 * shows its icon and count, and a click spends those kept values on the step its place on the
 * board chooses.
 */
using UnityEngine;

// 翅膀界面上的一种丹药：Rank/Dan 的用于升阶，Level/Dan 的用于升级
public class WingDan : MonoBehaviour
{
	public UISprite m_sprIcon;
	public UILabel m_lblNum;

	byte m_Type;		// 升级时: 0 产出的低级丹, 1 背包里的丹
	int m_iItemId;
	int m_iNeed;

	public void SetData(byte type, int itemId, int need, int own)
	{
		m_Type = type;
		m_iItemId = itemId;
		m_iNeed = need;

		m_sprIcon.atlas = GameUI.Get().m_ItemAtlas;
		m_sprIcon.spriteName = Item.GetItem(itemId).attribute_normal.spriteName;
		// Owning 3 of 5 needed shows "3/5".
		m_lblNum.text = own + "/" + need;
	}

	void OnClick()
	{
		// Only a grandparent named "Rank" starts board effect 2; under any other name the click
		// sends the level-up message with the kept type.
		if (transform.parent.parent.name == "Rank")
		{
			WingManager.Get().m_Board.EffectStart(2, m_iItemId, m_iNeed);
		}
		else
		{
			SendWingLevelUpMsg msg = new SendWingLevelUpMsg();
			msg.type = m_Type;
			msg.m_ItemID = m_iItemId;
			msg.m_iCnt = m_iNeed;
			msg.Send();
		}
	}
}
