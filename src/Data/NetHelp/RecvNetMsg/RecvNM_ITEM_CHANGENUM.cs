/*
 * Announces an item count increase. UnFomatMsg reads item id, count, type and GUID in that order.
 * Execute then looks the item up, writes the GUID onto it and, depending on type, posts chat and
 * screen text built from the count, name and id.
 */
using System;
/// <summary>
/// 道具数量改变通知
/// </summary>
public class RecvNM_ITEM_CHANGENUM : NetMsg
{
	int itemId;				//道具id
	short count;				// 添加数量（减少不发送）
	byte type;					//类别 1 提示信息 2 不提示
	long guid;
	public RecvNM_ITEM_CHANGENUM()
	{
		m_ID = 801;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvNM_ITEM_CHANGENUM();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data,Index,Cnt);
		// If no item is found for the id, the message changes nothing.
		Item itemTemp=Item.GetItem(itemId,0);
		if(itemTemp!=null)
		{
            // The GUID is written onto the returned item object before any text is built.
            itemTemp.attribute_normal.guid = guid;
			string name=itemTemp.attribute_normal.name;
			// Type 1 adds a chat line, runs the auto-dress check, shows a flowing word and checks
			// key-and-box bubbles. Type 2 only adds a chat line with text 10131. Any other type
			// stops after setting the GUID.
			if(type==1)
			{
				ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10130),count,name,itemId));
                AutoDressManager.Get().CheckShow(itemTemp);

				ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10320),count,name),0);
				
				BubbleManager.Get().CheckKeyAndBox(itemId);
			}
			else if(type==2)
			{
				ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10131),count,name,itemId));
			}
		}
	}
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		
		// 解包头
		UnFormatHead();
		
	   itemId=NetMsg.UnFormatInt();
		
	   count=NetMsg.UnFormatShort();
		
	 	type=NetMsg.UnFormatByte();
        guid = NetMsg.UnFormatInt64();
		EndUnFormat();
	}
}
