/*
 * Plain containers for chat. Record and singlechatdata each hold one message's sender and receiver
 * ids, channel and texts, and ChatData groups chat settings, per-slot arrays and message lists,
 * with no logic beyond field defaults.
 */
using System.Collections;
using System.Collections.Generic;

//记录类
public class Record
{
    public long sendid;
    public long receiveid;
    public short channel;
    public string fromuser = string.Empty;
    public string touser = string.Empty;
    public string context = string.Empty;
    
    public Record()
    {
    }

    /// <summary>
    /// Overwrites all six fields, so one Record can be refilled in place instead of allocating
    /// another.
    /// </summary>
    public void Copy(long sid,long rid,short chnl,string fuer,string tuser,string ctext)
    {
        sendid = sid;
        receiveid = rid;
        channel = chnl;
        fromuser = fuer;
        touser = tuser;
        context = ctext;
    }
}
///聊天数据类
public class ChatData
{
    public short ichannel;
    public short itag = 6;
    public int ichatmsgcnt = 10;
    public int isysmsgcnt = 20;
    public int icurchatmsgcnt = 0;
    public int icursysmsgcnt = 0;
    public int iinputmaxchars = 50;
    /// <summary>
    /// The per-slot arrays differ in length: seven entries here and in levellimit, six timers and
    /// nine colour strings, so an index must be checked against the array it reads.
    /// </summary>
    public int[] chatinterval = new int[7];
    /// <summary>
    /// new only allocates six empty slots; every element stays null until an ETimer is assigned to
    /// it.
    /// </summary>
    public ETimer[] curinterval = new ETimer[6];
    public int[] levellimit = new int[7];
    public string[] channelcolor = new string[] { "FFFFFF", "FFFFFF", "00FF00", "FF7F00", "FF00FF", "FF0000", "000000", "FFFFFF", "00FFFF" };
    /// <summary>
    /// ArrayList stores untyped objects, so readers must cast each entry back to its type.
    /// </summary>
    public ArrayList ChatList = new ArrayList();
    public ArrayList BygonesList = new ArrayList();
    public List<Item> ShareItemList = new List<Item>();
    public bool isforbidden = false;
    public List<singlechatdata> unviewedList = new List<singlechatdata>();

    public ChatData()
    {
    }
}
///单聊聊天数据类
public class singlechatdata
{
    public long sendid;
    public long receiveid;
    public short channel;
    public string fromuser = string.Empty;
    public string touser = string.Empty;
    public string context = string.Empty;

    public singlechatdata(long sendid1,long receiveid1,short channel1,string fromuser1,string touser1,string context1)
    {
        sendid = sendid1;
        receiveid = receiveid1;
        channel = channel1;
        fromuser = fromuser1;
        touser = touser1;
        context = context1;
    }
}
