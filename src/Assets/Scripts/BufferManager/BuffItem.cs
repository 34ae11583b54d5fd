using UnityEngine;

// One buff icon of a head board (the sprite "Sprite(bufN)" it is put on): the buff's icon from the buff table,
// hidden when it shows no buff.
public class BuffItem : MonoBehaviour
{
	[System.NonSerialized]
	public BuffObj m_Buff;

	public void SetBuff(BuffObj buff)
	{
		m_Buff = buff;
		if (buff == null)
		{
			gameObject.SetActiveRecursively(false);
			return;
		}
		gameObject.SetActiveRecursively(true);
		GetComponent<UISprite>().spriteName = TableManager.Get().GetTableFrom("buff").GetIniData(buff.m_iBuffID.ToString(), "icon");
	}
}
