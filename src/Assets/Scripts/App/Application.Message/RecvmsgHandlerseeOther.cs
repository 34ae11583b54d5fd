/*
 * Applies a server list of buffs to a monster. The parser reads the target GUID and a buff count,
 * then rebuilds that monster's buff list from the buff table. It refreshes the buff panel when
 * that monster is the selected object and its board is showing. All work happens inside
 * UnFomatMsg; Execute only calls it.
 */
using System;

public class RecvSeeOtherBuffListMsg : NetMsg
{
    public RecvSeeOtherBuffListMsg()
    {
        m_ID = ( int )MsgID.MSG_SEEOTHERBUFFLIST;
        m_MsgLen = 0;
		m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSeeOtherBuffListMsg();
    }


    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
    }
    
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        NetMsg.BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();

        long targetId = NetMsg.UnFormatInt64();
        int buffNum = NetMsg.UnFormatInt();
        
        // When the GUID does not resolve to an ObjMonster, the buff pairs are not read and the
        // read is closed straight away.
        ObjMonster monster = ObjManager.Get().GetObjByGUID(targetId) as ObjMonster;
        if (monster != null)
        {
            // The list is cleared first so it matches the packet instead of adding to earlier
            // buffs.
            monster.m_BuffDataList.Clear();
            for(int i=0;i<buffNum;++i)
            {
                int buffiId = NetMsg.UnFormatInt();
                int overLayer = NetMsg.UnFormatInt();
                Table bufftable = TableManager.Get().GetTableFrom("buff");
                // Motivation and disWhenDie come from the buff table row for this id;
                // Convert.ToInt32 throws on non-numeric text.
                int motivate = Convert.ToInt32(bufftable.GetIniData(buffiId.ToString(), "motivation"));
                int timeEffect = Convert.ToInt32(bufftable.GetIniData(buffiId.ToString(), "disWhenDie"));
                BuffObj addBuff = new BuffObj(monster, buffiId,motivate,timeEffect,overLayer);
                addBuff.Start();
                monster.m_BuffDataList.Add(addBuff);
            }
            if (monster.GetGUID() == ObjectManager.Get().objectData.ObjGuid && ObjectManager.Get().objectBroad != null && ObjectManager.Get().objectBroad.gameObject.active)
            {
                BufferBroad.Get().ShowBuffUI(monster);
            }

        }
        
        NetMsg.EndUnFormat();
    }
}
