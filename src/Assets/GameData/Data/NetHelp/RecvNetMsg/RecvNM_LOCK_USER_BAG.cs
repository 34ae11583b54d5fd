/*
 * Turns the player's bag board on or off from a lock message. The payload holds a role GUID, a
 * lock flag and a type. The change is applied only when the GUID matches the local player and the
 * type is 2.
 */
using UnityEngine;
using System;

//用户背包加锁和解锁
public class RecvNM_LOCK_USER_BAG : NetMsg
{
  
    Item item_temp;

    
    public RecvNM_LOCK_USER_BAG()
	{
		m_ID = 763;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvNM_LOCK_USER_BAG();
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);

       
	}

   

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		
		// 解包头
		UnFormatHead();
		
		long GUID=NetMsg.UnFormatInt64();//对应roleid
		byte lockFlag = NetMsg.UnFormatByte();
		short type = NetMsg.UnFormatShort();
		// A message for another role is still read to the end but changes nothing. Flag 0 disables
		// the BagBroad component and flag 1 enables it; any other flag or type leaves it as is.
		// This UI change runs inside UnFomatMsg, before EndUnFormat.
		if (GameMain.m_sGameMain.m_Me.GetGUID() == GUID)
		{
            if (lockFlag == 0)
			{
				if(type == (short)2)
				{
                    BagItemMsg.bagForMSG.GetComponent<BagBroad>().enabled = false;
				}
			}
            else if (lockFlag == 1)
			{
				if(type == (short)2)
				{
                    BagItemMsg.bagForMSG.GetComponent<BagBroad>().enabled = true;
				}
			}
		}
		
		EndUnFormat();
	}

	

}
