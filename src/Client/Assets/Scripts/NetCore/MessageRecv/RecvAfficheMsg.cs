/*
 * Decodes a notice with a type, content id, priority, a string parameter and two typed int
 * parameters, then routes it. Types up to NOTICE_TYPE.btTypeMax go to AfficheManager.NewAffiche
 * with every parameter. Type 4, reached only when it exceeds that maximum, is rebuilt from the
 * fubentongguan table and queued. Other types are dropped.
 */
using Games.GlobeDefine;
 

public class RecvAfficheMsg : NetMsg
{
    public byte iNoticeType;
	public int i4ContentID;	
	public byte priority;	
	public string para1;	

	public byte type2;
	public int para2;
	
	public byte type3;
	public int para3;

    public RecvAfficheMsg() 
    {
        m_ID = 371;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    
    //克隆消息包
    public override NetMsg Clone()
    { 
        return new RecvAfficheMsg() ;
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (iNoticeType <= (byte)GameDefine_Globe.NOTICE_TYPE.btTypeMax)
        {
            AfficheManager.Get().NewAffiche(i4ContentID, priority, para1, type2, para2, type3, para3);
        }
        else if (iNoticeType == (byte)4)
        {
            //副本公告
            int fubeniD = i4ContentID;//副本ID
            // In this branch i4ContentID is a fubentongguan row key and para1 is the player name.
            string name = para1; //玩家名字

            Table fuben = TableManager.Get().GetTableFrom("fubentongguan");

            // Interleaves the player name with the row's AnnouncemenHit, AnnouncemenBoss,
            // AnnouncemenCross and MapName fields. The name, boss and map name are each wrapped in
            // a bracketed tag closed by [-].
            string fubengonggao = "[00ff00]" + name + "[-]" + fuben.GetIniData(fubeniD.ToString(),"AnnouncemenHit") + "[ffff00]" +
                                   fuben.GetIniData(fubeniD.ToString(), "AnnouncemenBoss") + "[-]" + fuben.GetIniData(fubeniD.ToString(), "AnnouncemenCross")
                                    + "[ffff00]" + fuben.GetIniData(fubeniD.ToString(), "MapName")+ "[-]";


            AfficheManager.Get().AfficheQueue(fubengonggao, (int)priority);


        }
       
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The read order must match the packet: type, content id, priority and para1, then
        // type2/para2 and type3/para3.
        iNoticeType = UnFormatByte();
        i4ContentID = UnFormatInt();	
        priority = UnFormatByte();	
	    para1 = UnFormatString();

        type2 = NetMsg.UnFormatByte();
        para2 = NetMsg.UnFormatInt();

        type3 = NetMsg.UnFormatByte();
        para3 = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
