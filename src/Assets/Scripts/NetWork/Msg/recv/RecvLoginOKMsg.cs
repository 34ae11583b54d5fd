/// <summary>
/// Handles the login-success reply. UnFomatMsg reads the role's fields in wire order. Execute then
/// runs four steps in order: it records the saved map as the map being entered, wraps TickLoad in a
/// LoadCommond, calls Connect91.Deal91 and calls DealServerId. TickLoad hands the role data to
/// LoginManager. DealServerId stores the server id and points the login selection at the matching
/// server entry.
/// </summary>
public class RecvLoginOKMsg : NetMsg
{
    private string account = string.Empty;
    private long roleid;
    private string rolename = string.Empty;
    private short prof;
    private short model;
    private int level;
    private string gwsip = string.Empty;
    private short gwsport;

    private string lastlogin = string.Empty;
    private int headid;
    private int bodyid;
    private int handid;
    private int footid;
    private int weaponid;
    private int m_MapId;

    private bool isonline;
    private int m_ServerId;

    public RecvLoginOKMsg() 
    {
        m_ID = 3;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone() 
    {
        return new RecvLoginOKMsg();
    }
    
    public override void Execute(byte[] Data, int Index, int Cnt) 
    {
        // Parsing has to come first, because every later step reads the fields it fills.
        UnFomatMsg(Data, Index, Cnt);
        
        GameMain.m_sGameMain.m_iCurEnteringMapId = this.m_MapId;

        LoadCommond loadwait = new LoadCommond(new LoadFunc(this.TickLoad));

        Connect91.Deal91();
        
        DealServerId();
    }
    
    //接收:登录验证成功的消息 
    //uint32 msgid + byte32 account + uint64 Roleid + byte32 rolename + int16  prof + int16  model + int32 level + byte256 gwsip + uint16 gwsport + datetime-byte15 Logintime + int32  HeadPhotoID + int32  BodyPhotoID + int32  HandPhotoID + int32  FootPhotoID + int32  WeaponPhotoID+mapid(int) + byte isOnline | 1在线，0不在线 | + int32 serverid
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt) 
    {
        //序列化
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            //包头
            this.UnFormatHead();
            // Each static UnFormat call takes the next value from the buffer opened by
            // BeginUnFormat. These reads must therefore follow the wire layout exactly; dropping
            // or reordering one shifts every later field.
            account = NetMsg.UnFormatString();//(byte32)
            roleid = NetMsg.UnFormatInt64();//(uint64)
            rolename = NetMsg.UnFormatString();//(byte32)
            prof = NetMsg.UnFormatShort();//(int16)
            model = NetMsg.UnFormatShort();//(int16)
            level = NetMsg.UnFormatInt();//(int32)

            gwsip = NetMsg.UnFormatString();//(byte256)
            gwsport = NetMsg.UnFormatShort();//(int16)

            lastlogin = NetMsg.UnFormatString();//(datetime-byte15)

            headid = NetMsg.UnFormatInt();//(int32)
            bodyid = NetMsg.UnFormatInt();
            handid = NetMsg.UnFormatInt();
            footid = NetMsg.UnFormatInt();
            weaponid = NetMsg.UnFormatInt();
			
			
			m_MapId = NetMsg.UnFormatInt();//玩家上次保存的地图ID 
            byte IsOnline = NetMsg.UnFormatByte();//是否在线
            // Only the exact byte 1 counts as online; 0, or any other value such as 2, leaves
            // isonline false.
            if (IsOnline == 1)
            {
                isonline = true;
            }
            else
            {
                isonline = false;
            }
            m_ServerId =NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    private bool TickLoad()
    {
        // The method returns true once the data has been handed to DealLoginOKMsg, and returns
        // false without doing anything while LoginManager.m_Manager is still null.
        if (LoginManager.m_Manager != null)
        {
            //直接创建玩家主角
            LoginManager.Get().DealLoginOKMsg(account,
                roleid,
                rolename,
                prof,
                model,
                level,
                gwsip,
                gwsport,
                lastlogin,isonline);

            return true;
        }
        else
        {
            return false;
        }
            
    }

    private void DealServerId()
    {
        // The id is written into the current selection first. If no listed server matches below,
        // the old selection object stays in place but carries the new id.
        LoginManager.Get().loginData.m_sSelect.serverid = m_ServerId;

        // The id is also saved under the PlayerPrefs key serverid, so it persists between runs.
        UnityEngine.PlayerPrefs.SetInt("serverid",m_ServerId);
        for (int i = 0; i < LoginManager.Get().loginBroad.m_fwqxzb.m_alServerMsg.Count; i++)
        {
            // Each entry is cast to ServerInfo. The first one whose serverid equals the received
            // id replaces the selection and ends the scan.
            if (((ServerInfo)LoginManager.Get().loginBroad.m_fwqxzb.m_alServerMsg[i]).serverid == m_ServerId)
            {
                LoginManager.Get().loginData.m_sSelect = ((ServerInfo)LoginManager.Get().loginBroad.m_fwqxzb.m_alServerMsg[i]);
                break;
            }
        }
    }
}
