/*
 * Builds and parses the client's binary network messages and keeps tables of prototype messages
 * looked up by message ID. NetMsg is both the base message type, whose virtual FomatMsg,
 * UnFomatMsg, Clone and Execute are overridden per message, and a set of static helpers that write
 * into one reusable send buffer and read from one borrowed receive buffer. An outgoing message is
 * built with BeginFormat, FormatHead, the Format* field writers and EndFormat; in non-billing mode
 * EndFormat patches the total length into the header. An incoming one is read with BeginUnFormat,
 * UnFormatHead, the UnFormat* readers and EndUnFormat. RegMsg fills the game table m_MsgFac and
 * the billing table m_BillingMsgFac, and GetMsgByID or GetBillingMsgByID return clones of the
 * stored prototypes. The buffers, cursors and tables are static, so all message objects share
 * them.
 */
using System;
using System.Collections;


/// <summary>
/// Instance members (m_ID, m_MsgLen, m_Secret and the virtual hooks) describe one message, while
/// the static members hold the registries and the single write and read cursors. Because the
/// cursors are static, only one message can be formatted and one parsed at a time: calling
/// BeginFormat again before EndFormat resets ms_BuffIndex to 0 and the first message's progress is
/// lost, and a nested BeginUnFormat replaces the buffer the outer parse was reading.
/// </summary>
public class NetMsg
{
    /// <summary>
    /// Prototype table for billing-server messages. RegMsg keys it by the decimal text of a
    /// BillingMsgEnum member cast to int, not by the prototype's m_ID, so GetBillingMsgByID must be
    /// given that enum number.
    /// </summary>
    public static Hashtable m_BillingMsgFac;
    /// <summary>
    /// Instance handed out by Get; it is created on the first Get call and reused after that.
    /// </summary>
    public static NetMsg ms_MsgMgr;
    /// <summary>
    /// Prototype table for game-server messages, keyed by the decimal text of each prototype's
    /// m_ID; a prototype with m_ID 12 is stored under the string "12". The keys are strings, so
    /// every lookup converts its numeric ID with ToString before searching.
    /// </summary>
    public static Hashtable m_MsgFac = null;
    /// <summary>
    /// This is the class's only constructor, so every subclass instance runs it, including each
    /// prototype built in RegMsg and each clone a subclass creates. The null checks make the first
    /// NetMsg ever constructed create both tables; later constructions leave them as they are, so
    /// building messages never clears the registrations.
    /// </summary>
    public NetMsg()
    {
        if (m_MsgFac == null)
            m_MsgFac = new Hashtable();
        if (m_BillingMsgFac == null)
            m_BillingMsgFac = new Hashtable();
    }
    /// <summary>
    /// Creating the shared instance also creates the static tables through the constructor. It does
    /// not call RegMsg, so both tables stay empty until RegMsg has run on some instance.
    /// </summary>
    public static NetMsg Get()
    {

        if (ms_MsgMgr == null)
        {
            ms_MsgMgr = new NetMsg();
        }
        return ms_MsgMgr;
    }

    /// <summary>
    /// The long ID is turned into text so that it matches the string keys RegMsg stored; a short
    /// m_ID of 12 and a long 12 both give "12". An ID with no entry yields null. Otherwise the
    /// result is whatever the prototype's Clone override returns, so a type that keeps the base
    /// Clone also yields null. The plain NetMsg stored under "0" is one such case: GetMsgByID(0)
    /// finds a key and still returns null.
    /// </summary>
    public NetMsg GetMsgByID(long ID)
    {
        if (m_MsgFac.ContainsKey(ID.ToString()))
        {
            return (m_MsgFac[ID.ToString()] as NetMsg).Clone();
        }
        return null;
    }
    /// <summary>
    /// Same lookup against the billing table. Its keys are BillingMsgEnum values as text, so
    /// passing a game message's m_ID here matches only a billing entry that happens to share that
    /// number.
    /// </summary>
    public NetMsg GetBillingMsgByID(long ID)
    {
        if (m_BillingMsgFac.ContainsKey(ID.ToString()))
        {
            return (m_BillingMsgFac[ID.ToString()] as NetMsg).Clone();
        }
        return null;
    }

    /// <summary>
    /// The base returns null, and both lookup methods pass this value straight back to their
    /// callers. A registered subclass must override Clone before its ID can produce a usable
    /// message object.
    /// </summary>
    public virtual NetMsg Clone()
    {
        return null;
    }
    //实现此消息的业务逻辑
    public virtual void Execute(byte[] Data, int Index, int Cnt)
    {
        // The base behaviour only decodes the received bytes into this object's fields. An
        // override that does not call the base must call UnFomatMsg, or read the data itself,
        // before it uses those fields.
        UnFomatMsg(Data, Index, Cnt);
    }

    public virtual void Send()
    {
        // Serializes through the virtual FomatMsg and hands the result to the Net singleton. The
        // base FomatMsg returns null, so a message that is meant to be sent must override
        // FomatMsg.
        Net.Get().Send(FomatMsg());
    }
    /// <summary>
    /// 格式化此消息内容
    /// </summary>
    public virtual byte[] FomatMsg()
    {
        // An override can build its bytes with BeginFormat, FormatHead, the Format* writers and
        // EndFormat; EndFormat returns a new array sized to exactly the bytes written.
        return null;
    }
    /// <summary>
    /// 还原此消息内容
    /// </summary>
    public virtual void UnFomatMsg(byte[] Data, int Index, int Cnt) { }

    //ms_Buff里面已经有消息头了
    public void FormatHead()
    {
        // Header fields are written raw, with no count prefix, in the order ID, length, secret,
        // and UnFormatHead reads them back in that order. This must be the first write after
        // BeginFormat so that the header starts at offset 0, because in non-billing mode EndFormat
        // overwrites bytes 2 and 3 with the real total length. Whatever m_MsgLen holds here
        // therefore only reserves that slot.
        HeadFormatShort(m_ID);
        HeadFormatShort(m_MsgLen);
        HeadFormatInt(m_Secret);
    }
    //先弹出消息头 然后让游戏逻辑处理具体消息
    public void UnFormatHead()
    {

        // Consumes 2 + 2 + 4 = 8 bytes at the read cursor, so BeginUnFormat must have pointed the
        // cursor at the header's first byte. After this call the cursor sits on the first body
        // field, ready for the UnFormat* readers.
        m_ID = HeadUnFormatShort();
        m_MsgLen = HeadUnFormatShort();
        m_Secret = HeadUnFormatInt();
    }

    /// <summary>
    /// Message type number. Its decimal text is the key in m_MsgFac, so two prototypes with the
    /// same value cannot both be registered.
    /// </summary>
    public short m_ID;
    /// <summary>
    /// Header length slot. FormatHead writes it, but in non-billing mode EndFormat replaces those
    /// bytes with the real total; UnFormatHead fills the field from received data.
    /// </summary>
    public short m_MsgLen;
    /// <summary>
    /// Third header field, read as 4 bytes. This class copies it in and out without changing it.
    /// </summary>
    public int m_Secret;

    /// <summary>
    /// Starts a new outgoing message by resetting the shared write cursor. The 1024-byte buffer is
    /// allocated on the first call and reused afterwards; old bytes are not cleared, so only the
    /// first ms_BuffIndex bytes are meaningful. A message longer than 1024 bytes makes Array.Copy
    /// throw an ArgumentException in whichever writer crosses the end.
    /// </summary>
    public static void BeginFormat()
    {
        if (ms_Buff == null)
        {
            ms_Buff = new byte[1024];
        }
        ms_BuffIndex = 0;
    }

    /// <summary>
    /// Header writer: it copies the raw bytes and advances by their length, with no count prefix.
    /// Using it for a body field would throw the reader out of step, because every body reader
    /// expects a 2-byte count first.
    /// </summary>
    public static void HeadFormatShort(short s)
    {
        byte[] buff = NetHelp.ShortToByteArray(s);
        Array.Copy(buff, 0, ms_Buff, ms_BuffIndex, buff.Length);
        ms_BuffIndex += buff.Length;
    }
    /// <summary>
    /// Writes the int raw, like HeadFormatShort. HeadUnFormatInt always advances exactly 4 on the
    /// read side, so this conversion has to produce 4 bytes for later fields to line up.
    /// </summary>
    public static void HeadFormatInt(int i)
    {
        byte[] buff = NetHelp.Int32ToByteArray(i);
        Array.Copy(buff, 0, ms_Buff, ms_BuffIndex, buff.Length);
        ms_BuffIndex += buff.Length;
    }
    /// <summary>
    /// Writes a count of 1 and then the byte, 3 bytes in total; FormatByte(7) at index 8 leaves
    /// ms_BuffIndex at 11. UnFormatByte reads the byte and then skips by the count it finds.
    /// </summary>
    public static void FormatByte(byte b)
    {
        byte[] buff = new byte[1];
        buff[0] = b;

        short ValueCount = 0;
        ValueCount = 1;
        Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
        ms_BuffIndex += 2;

        Array.Copy(buff, 0, ms_Buff, ms_BuffIndex, buff.Length);
        ms_BuffIndex += buff.Length;
    }
    /// <summary>
    /// The count is the length of whatever CharToByteArray returns, so the reader steps over the
    /// field correctly whatever byte width that conversion uses.
    /// </summary>
    public static void FormatChar(char c)
    {
        byte[] buff;
        short ValueCount = 0;
        buff = NetHelp.CharToByteArray(c);
        ValueCount = (short)buff.Length;

        Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
        ms_BuffIndex += 2;

        Array.Copy(buff, 0, ms_Buff, ms_BuffIndex, buff.Length);
        ms_BuffIndex += buff.Length;
    }

    /// <summary>
    /// Body field, unlike HeadFormatShort: a 2-byte count holding the value's byte length comes
    /// before the value. For a 2-byte short this writes 4 bytes in total.
    /// </summary>
    public static void FormatShort(short s)
    {
        byte[] buff;
        short ValueCount = 0;
        buff = NetHelp.ShortToByteArray(s);
        ValueCount = (short)buff.Length;

        Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
        ms_BuffIndex += 2;

        Array.Copy(buff, 0, ms_Buff, ms_BuffIndex, buff.Length);
        ms_BuffIndex += buff.Length;
    }

    /// <summary>
    /// Count first, then the value. With a 4-byte encoding, FormatInt(5) adds 6 bytes. A whole
    /// message traced: BeginFormat, then FormatHead (8 bytes), then FormatInt(5) (6 bytes) leaves
    /// ms_BuffIndex at 14, and EndFormat writes 14 into the header length slot.
    /// </summary>
    public static void FormatInt(int i)
    {
        byte[] bBuff;
        short ValueCount = 0;
        bBuff = NetHelp.Int32ToByteArray(i);
        ValueCount = (short)bBuff.Length;

        Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
        ms_BuffIndex += 2;

        Array.Copy(bBuff, 0, ms_Buff, ms_BuffIndex, bBuff.Length);
        ms_BuffIndex += bBuff.Length;
    }
    /// <summary>
    /// Same prefixed layout, with the count taken from Int64ToByteArray; an 8-byte encoding moves
    /// the cursor by 2 + 8 = 10.
    /// </summary>
    public static void FormatInt64(long l)
    {
        byte[] bBuff;
        short ValueCount = 0;
        bBuff = NetHelp.Int64ToByteArray(l);
        ValueCount = (short)bBuff.Length;

        Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
        ms_BuffIndex += 2;

        Array.Copy(bBuff, 0, ms_Buff, ms_BuffIndex, bBuff.Length);
        ms_BuffIndex += bBuff.Length;
    }
    /// <summary>
    /// Same prefixed layout. The count lets UnFormatFloat step over the field as a whole, even
    /// though it decodes the value straight from the cursor.
    /// </summary>
    public static void FormatFloat(float f)
    {
        byte[] bBuff;
        short ValueCount = 0;
        bBuff = NetHelp.FloatToByteArray(f);
        ValueCount = (short)bBuff.Length;

        Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
        ms_BuffIndex += 2;

        Array.Copy(bBuff, 0, ms_Buff, ms_BuffIndex, bBuff.Length);
        ms_BuffIndex += bBuff.Length;
    }

    /// <summary>
    /// Same prefixed layout for a double; with an 8-byte encoding the cursor advances by 10.
    /// </summary>
    public static void FormatDouble(double d)
    {
        byte[] bBuff;
        short ValueCount = 0;
        bBuff = NetHelp.DoubleToByteArray(d);
        ValueCount = (short)bBuff.Length;

        Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
        ms_BuffIndex += 2;

        Array.Copy(bBuff, 0, ms_Buff, ms_BuffIndex, bBuff.Length);
        ms_BuffIndex += bBuff.Length;
    }

    /// <summary>
    /// The encoding depends on Net's connection type, read at call time. EndFormat reads the same
    /// setting, so the mode must not change between these writes and EndFormat for one message.
    /// </summary>
    public static void FormatString(string s)
    {
        byte[] byteBuff;
        short ValueCount = 0;
        byteBuff = NetHelp.StringToByteArray(s);

        // Billing strings become text: the payload is {"len":N} followed by the string, where N is
        // the byte length of the string alone. For example, "ab" encoding to 2 bytes gives
        // {"len":2}ab. This text is copied to offset 0 of ms_Buff rather than to the cursor, and
        // the cursor then moves forward by the text's length, so the string starts the buffer
        // whatever was written before it.
        if (Net.Get().m_ConnectType == CONNECT_TYPE.BILLING)
        {
            string strHead = "{\"len\":";
            strHead += (byteBuff.Length.ToString() + "}" + s);
            byteBuff = NetHelp.StringToByteArray(strHead);
            Array.Copy(byteBuff, 0, ms_Buff, 0, byteBuff.Length);
            ms_BuffIndex += byteBuff.Length;
        }
        else
        {
            // The count includes one extra byte for the 0 written after the text. "abc" encoding
            // to 3 bytes gives a count of 4, then 3 bytes of text, then 0: 6 bytes in all.
            ValueCount = (short)(byteBuff.Length + 1);
            Array.Copy(NetHelp.ShortToByteArray(ValueCount), 0, ms_Buff, ms_BuffIndex, 2);
            ms_BuffIndex += 2;

            Array.Copy(byteBuff, 0, ms_Buff, ms_BuffIndex, byteBuff.Length);
            ms_BuffIndex += byteBuff.Length;
            // Terminator covered by the +1 in the count. UnFormatString decodes count - 1 bytes
            // and skips the full count, so this byte is consumed without being decoded. Dropping
            // it without changing the count would shift every later field by one byte.
            ms_Buff[ms_BuffIndex++] = 0;
        }
    }
    /// <summary>
    /// Finishes the message and returns a new array of exactly ms_BuffIndex bytes. ms_Buff is left
    /// for reuse by the next BeginFormat, so the returned array does not change when the next
    /// message is built.
    /// </summary>
    public static byte[] EndFormat()
    {
        byte[] ret = new byte[ms_BuffIndex];

        // Billing payloads have no binary header to patch, so the bytes go out exactly as written.
        if (Net.Get().m_ConnectType == CONNECT_TYPE.BILLING)
        {
            Array.Copy(ms_Buff, 0, ret, 0, ms_BuffIndex);
        }
        else
        {
            // Patches bytes 2 and 3, the header length slot, with the total written so far, header
            // included; this is why FormatHead must come first. The short cast cannot wrap,
            // because the buffer holds at most 1024 bytes.
            Array.Copy(NetHelp.ShortToByteArray((short)ms_BuffIndex), 0, ms_Buff, 2, 2);
            Array.Copy(ms_Buff, 0, ret, 0, ms_BuffIndex);
        }
        return ret;
    }
    /// <summary>
    /// Shared send buffer, created by BeginFormat and overwritten by each new message.
    /// </summary>
    public static byte[] ms_Buff;
    /// <summary>
    /// Next write offset in ms_Buff; by the time EndFormat runs it equals the full message length.
    /// </summary>
    public static int ms_BuffIndex;

    /// <summary>
    /// Points the shared read cursor at Index inside the caller's array. The array is referenced,
    /// not copied, so its contents must stay unchanged until the parse ends. Cnt is stored with the
    /// other two values.
    /// </summary>
    public static void BeginUnFormat(byte[] RecvBuff, int Index, int Cnt)
    {
        ms_UnBuff = RecvBuff;
        ms_UnBuffIndex = Index;
        ms_UnBuffCnt = Cnt;
    }

    /// <summary>
    /// Header reader: no count prefix and a fixed 2-byte step, mirroring HeadFormatShort.
    /// </summary>
    public static short HeadUnFormatShort()
    {
        short ret = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        return ret;
    }
    /// <summary>
    /// Fixed 4-byte step for the header's int, so HeadFormatInt's output must be 4 bytes long.
    /// </summary>
    public static int HeadUnFormatInt()
    {
        int ret = NetHelp.ByteArrayToInt32(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 4;
        return ret;
    }
    /// <summary>
    /// Reads the byte just after the 2-byte count, then skips by that count rather than by 1, so a
    /// field sent with extra bytes is still stepped over as a whole. All the body readers below
    /// follow this pattern, and callers must read fields in the same order the sender wrote them,
    /// since nothing in the data names the field type.
    /// </summary>
    public static byte UnFormatByte()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        byte val = ms_UnBuff[ms_UnBuffIndex];
        ms_UnBuffIndex += iCount;
        return val;
    }
    /// <summary>
    /// Decodes a char at the cursor, then advances by the received count, matching FormatChar
    /// whatever byte width it used.
    /// </summary>
    public static char UnFormatChar()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        char val = NetHelp.ByteArrayToChar(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += iCount;
        return val;
    }
    /// <summary>
    /// Decodes a short after the count; a field written by FormatShort with count 2 moves the
    /// cursor 2 + 2 = 4 bytes.
    /// </summary>
    public static short UnFormatShort()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        short val = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += iCount;
        return val;
    }
    /// <summary>
    /// Decodes an int after the count; a count of 4 moves the cursor 6 bytes, matching FormatInt.
    /// </summary>
    public static int UnFormatInt()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        int val = NetHelp.ByteArrayToInt32(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += iCount;
        return val;
    }
    /// <summary>
    /// Decodes a long after the count; a field written by FormatInt64 with count 8 moves the cursor
    /// 10 bytes.
    /// </summary>
    public static long UnFormatInt64()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        long val = NetHelp.ByteArrayToInt64(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += iCount;
        return val;
    }
    /// <summary>
    /// The float is decoded from the bytes at the cursor, and the cursor then jumps by the sender's
    /// count rather than by a fixed size.
    /// </summary>
    public static float UnFormatFloat()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        float val = NetHelp.ByteArrayToFloat(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += iCount;
        return val;
    }
    /// <summary>
    /// The double is decoded the same way; an 8-byte count moves the cursor 10 bytes.
    /// </summary>
    public static double UnFormatDouble()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        double val = NetHelp.ByteArrayToDouble(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += iCount;
        return val;
    }
    /// <summary>
    /// The text length is count - 1 because the count includes the terminator FormatString appends;
    /// a count of 4 decodes 3 bytes of text and advances 4. This matches only the non-billing
    /// layout, since the billing text form has no 2-byte count in front of it.
    /// </summary>
    public static string UnFormatString()
    {
        short iCount = NetHelp.ByteArrayToShort(ms_UnBuff, ms_UnBuffIndex);
        ms_UnBuffIndex += 2;
        string str = NetHelp.ByteArrayToString(ms_UnBuff, ms_UnBuffIndex, iCount - 1);
        ms_UnBuffIndex += iCount;
        return str;
    }
    /// <summary>
    /// Drops the reference to the received array and zeroes the cursor and count, so the next parse
    /// starts only from a fresh BeginUnFormat.
    /// </summary>
    public static void EndUnFormat()
    {
        ms_UnBuff = null;
        ms_UnBuffIndex = 0;
        ms_UnBuffCnt = 0;
    }
    /// <summary>
    /// Borrowed receive array set by BeginUnFormat; EndUnFormat sets it back to null.
    /// </summary>
    public static byte[] ms_UnBuff;
    /// <summary>
    /// Read offset inside ms_UnBuff, advanced by every header and body reader.
    /// </summary>
    public static int ms_UnBuffIndex;
    /// <summary>
    /// Byte count given to BeginUnFormat, reset to 0 by EndUnFormat.
    /// </summary>
    public static int ms_UnBuffCnt;





    /// <summary>
    /// Empty in the base class.
    /// </summary>
    public void Destroy()
    {

    }

    public string _msg_id;

    /// <summary>
    /// Fills both prototype tables. Hashtable.Add throws ArgumentException when a key is already
    /// present, so a second call to RegMsg, or two types with equal m_ID values, stops at the first
    /// duplicate and leaves every later entry unregistered. Each key is read after its constructor
    /// returns, so a subclass must have set m_ID by then.
    /// </summary>
    public void RegMsg()
    {
        // One NetMsg-typed variable is reused for many registrations. The table stores the object
        // itself, so the variable's declared type has no effect on lookups.
        NetMsg pNetMsg = null;

        // Each pair builds a prototype and stores it under the text of its own m_ID. The order of
        // the Add calls matters only because a duplicate key stops the method at that point.
        pNetMsg = new LoginMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new ApplyForEnterMap();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RandomNameMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        // A plain NetMsg keeps m_ID at its default 0, so this entry takes the key "0". Any
        // subclass whose m_ID is also 0 then throws when added, and GetMsgByID(0) returns null
        // because the base Clone does.
        pNetMsg = new NetMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new SendChengHaoMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvLoginOKMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvLoginFailMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvCreateRoleMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvPlayerMainMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new ChatMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvChatMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvMapNPCMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvEnterMapMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvPartnerOpenCntMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);


        // Types named for sending and for receiving share one table and one key space, so no two
        // of them may have the same m_ID, even across directions.
        pNetMsg = new SendUpArmMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvUpArmMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);


        pNetMsg = new RecvScienceOpenedCntMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);


        pNetMsg = new SendUpSciencesMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvUpScienceMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SendDispatchSoldiersMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvDispatchSoldiersMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);


        pNetMsg = new RecvCreateSolidersMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvPartnerTroopsSetsMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);


        // These item prototypes follow the same pattern; their IDs have to be unique across the
        // whole table, not just within this group.
        pNetMsg = new RecvNM_DEL_ITEM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_COMMON_PLAYER_ITEM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_USER_SORT_BAG();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_NUM_ITEM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_GS_CL_DEPOSIT_ITEM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_PICK_ITEM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_SPC_STATE();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_SPC_GOLD();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_SPC_INTENSIFYITEMRES();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_SPC_INLAYITEMRES();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_SPC_REFRESHITEMRES();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_SPC_CHANGE();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_USABLE_DANGRID();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_DANFURNACE_GRID();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_QUERY_GAINS();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_CD_CLEAR();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_WISHLIST();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_WISHGRID();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        
        pNetMsg = new RecvNM_RECV_RSET_WISHGRID();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_WISHREWARD();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_RECV_BREWPOTION();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_LOCK_USER_BAG();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        
        // Further groups are added the same way, and lookup ignores grouping: only the m_ID text
        // decides which prototype an incoming ID reaches.
        pNetMsg = new RecvNM_MH_RECV_BOSSLIST();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_MH_RENTER_BOSSTOWER();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_MH_RINC_CHALLENGE();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_MH_RCHALLENGE_C();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_CANNOT_GET_ITEM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_OPERATOR_GEM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_USE_ITEMRES();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_MAPGRADEAWARD();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_CARDAWARD();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_ITEM_CHANGENUM();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNM_RECV_USER_ADD_BAG();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_REGISTER_SUCCESS();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new RecvNM_ERROR_MSG();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SeReNM_LOGIN_REWARD();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new SeReNM_SOUL_COUNT();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);
        pNetMsg = new SeReNM_EQUIP_INFO();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        // A task message reaches its handler only through the key added here; an ID missing from
        // the table makes GetMsgByID return null.
        pNetMsg = new RecvTaskNewMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvTaskFinishMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);


        pNetMsg = new TaskGetPriseMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new TaskNpcDiglogMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvTaskOverMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvTaskProcessMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvMapInsightMPCMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SPCRunMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SPCPosMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SPCStopMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SkillSlotCountMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SKillInfoMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SkillAddSlotMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SkillRecvAddSlotMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SkillDelSlotMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SkillRecvDelSlotMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        // Registration order does not decide which prototype handles an ID; each key is taken from
        // the instance's own m_ID.
        pNetMsg = new NPCRunMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new NPCToPosMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new NPCSearchSyncMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SendSyncOnTimerMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);


        pNetMsg = new RecvNPCStandMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNPCTurnMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SPCAttackMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvDamageInfoMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNPCLifeMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNPCDieMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvSPCLeaveMapMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNPCAttackMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvSPCLifeMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvSPCDieMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvNPCStopAttackMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SPCMagicMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new InterruptSkillMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new RecvUseSkillFailMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        pNetMsg = new SkillRecvDelSkillMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        // From here most prototypes are held in variables of their own type. This changes nothing
        // for the table, which stores them as object, and the lookup methods cast them back with
        // "as NetMsg".
        FriendMsg pFriendMsg = new FriendMsg();
        m_MsgFac.Add(pFriendMsg.m_ID.ToString(), pFriendMsg);

        FriendFastAddMsg pFriendFastAddMsg = new FriendFastAddMsg();
        m_MsgFac.Add(pFriendFastAddMsg.m_ID.ToString(), pFriendFastAddMsg);

        ChatWindowMsg pChatWindowMsg = new ChatWindowMsg();
        m_MsgFac.Add(pChatWindowMsg.m_ID.ToString(), pChatWindowMsg);

        RecvChatWindowInfoMsg pRecvChatWindowInfoMsg = new RecvChatWindowInfoMsg();
        m_MsgFac.Add(pRecvChatWindowInfoMsg.m_ID.ToString(), pRecvChatWindowInfoMsg);

        RecvFriendFastAddMsg pRecvFriendFastAddMsg = new RecvFriendFastAddMsg();
        m_MsgFac.Add(pRecvFriendFastAddMsg.m_ID.ToString(), pRecvFriendFastAddMsg);

        RecvFriendListMsg pRecvFriendListMsg = new RecvFriendListMsg();
        m_MsgFac.Add(pRecvFriendListMsg.m_ID.ToString(), pRecvFriendListMsg);


        pNetMsg = new RecvChenghaoMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        GMMsg pGmMsg = new GMMsg();
        m_MsgFac.Add(pGmMsg.m_ID.ToString(), pGmMsg);

        RecvNPCSyncChooseMsg pRecvNPCSyncChooseMsg = new RecvNPCSyncChooseMsg();
        m_MsgFac.Add(pRecvNPCSyncChooseMsg.m_ID.ToString(), pRecvNPCSyncChooseMsg);

        RecvSPCReliveMsg pRecvSPCReliveMsg = new RecvSPCReliveMsg();
        m_MsgFac.Add(pRecvSPCReliveMsg.m_ID.ToString(), pRecvSPCReliveMsg);

        RecvUseSkillSuccessMsg pRecvUseSkillSuccessMsg = new RecvUseSkillSuccessMsg();
        m_MsgFac.Add(pRecvUseSkillSuccessMsg.m_ID.ToString(), pRecvUseSkillSuccessMsg);

        SendChangeSceneMsg pSendChangeSceneMsg = new SendChangeSceneMsg();
        m_MsgFac.Add(pSendChangeSceneMsg.m_ID.ToString(), pSendChangeSceneMsg);

        SendPingMsg pSendPingMsg = new SendPingMsg();
        m_MsgFac.Add(pSendPingMsg.m_ID.ToString(), pSendPingMsg);

        RecvPongMsg pRecvPongMsg = new RecvPongMsg();
        m_MsgFac.Add(pRecvPongMsg.m_ID.ToString(), pRecvPongMsg);

        RecvSpcLevelUpMsg pRecvSpcLevelUpMsg = new RecvSpcLevelUpMsg();
        m_MsgFac.Add(pRecvSpcLevelUpMsg.m_ID.ToString(), pRecvSpcLevelUpMsg);

        RecvSPCLevelMsg pRecvSPCLevelMsg = new RecvSPCLevelMsg();
        m_MsgFac.Add(pRecvSPCLevelMsg.m_ID.ToString(), pRecvSPCLevelMsg);

        RecvSPCManaMsg pRecvSPCManaMsg = new RecvSPCManaMsg();
        m_MsgFac.Add(pRecvSPCManaMsg.m_ID.ToString(), pRecvSPCManaMsg);

        RecvTaskMainMsg pRecvTaskMainMsg = new RecvTaskMainMsg();
        m_MsgFac.Add(pRecvTaskMainMsg.m_ID.ToString(), pRecvTaskMainMsg);

        RecvGameLogoutMsg pRecvGameLogoutMsg = new RecvGameLogoutMsg();
        m_MsgFac.Add(pRecvGameLogoutMsg.m_ID.ToString(), pRecvGameLogoutMsg);

        SendLoadOkSceneMsg pSendLoadOkSceneMsg = new SendLoadOkSceneMsg();
        m_MsgFac.Add(pSendLoadOkSceneMsg.m_ID.ToString(), pSendLoadOkSceneMsg);

        RecvOpenBarracksMsg pRecvOpenBarracksMsg = new RecvOpenBarracksMsg();
        m_MsgFac.Add(pRecvOpenBarracksMsg.m_ID.ToString(), pRecvOpenBarracksMsg);

        SendJoinBarracksMsg pSendJoinBarracksMsg = new SendJoinBarracksMsg();
        m_MsgFac.Add(pSendJoinBarracksMsg.m_ID.ToString(), pSendJoinBarracksMsg);

        RecvJoinBarracksMsg pRecvJoinBarracksMsg = new RecvJoinBarracksMsg();
        m_MsgFac.Add(pRecvJoinBarracksMsg.m_ID.ToString(), pRecvJoinBarracksMsg);

        SendRandomBarracksMsg pSendRandomBarracksMsg = new SendRandomBarracksMsg();
        m_MsgFac.Add(pSendRandomBarracksMsg.m_ID.ToString(), pSendRandomBarracksMsg);

        RecvRandomBarracksMsg pRecvRandomBarracksMsg = new RecvRandomBarracksMsg();
        m_MsgFac.Add(pRecvRandomBarracksMsg.m_ID.ToString(), pRecvRandomBarracksMsg);

        SendBuyGoodsMsg pSendBuyGoodsMsg = new SendBuyGoodsMsg();
        m_MsgFac.Add(pSendBuyGoodsMsg.m_ID.ToString(), pSendBuyGoodsMsg);

        RecvBuyGoodsMsg pRecvBuyGoodsMsg = new RecvBuyGoodsMsg();
        m_MsgFac.Add(pRecvBuyGoodsMsg.m_ID.ToString(), pRecvBuyGoodsMsg);

        SendSaleGoodsMsg pSendSaleGoodsMsg = new SendSaleGoodsMsg();
        m_MsgFac.Add(pSendSaleGoodsMsg.m_ID.ToString(), pSendSaleGoodsMsg);

        RecvSaleGoodsMsg pRecvSaleGoodsMsg = new RecvSaleGoodsMsg();
        m_MsgFac.Add(pRecvSaleGoodsMsg.m_ID.ToString(), pRecvSaleGoodsMsg);

        SendBuyBackGoodsMsg pSendBuyBackGoodsMsg = new SendBuyBackGoodsMsg();
        m_MsgFac.Add(pSendBuyBackGoodsMsg.m_ID.ToString(), pSendBuyBackGoodsMsg);

        RecvSPCRageMsg pRecvSPCRageMsg = new RecvSPCRageMsg();
        m_MsgFac.Add(pRecvSPCRageMsg.m_ID.ToString(), pRecvSPCRageMsg);

        SkillLearnMsg pSkillLearnMsg = new SkillLearnMsg();
        m_MsgFac.Add(pSkillLearnMsg.m_ID.ToString(), pSkillLearnMsg);

        SkillRecvLearnMsg pSkillRecvLearnMsg = new SkillRecvLearnMsg();
        m_MsgFac.Add(pSkillRecvLearnMsg.m_ID.ToString(), pSkillRecvLearnMsg);

        RecvSPCVigorMsg pRecvSPCVigorMsg = new RecvSPCVigorMsg();
        m_MsgFac.Add(pRecvSPCVigorMsg.m_ID.ToString(), pRecvSPCVigorMsg);

        SkillRecvCdClearMsg pSkillRecvCdClearMsg = new SkillRecvCdClearMsg();
        m_MsgFac.Add(pSkillRecvCdClearMsg.m_ID.ToString(), pSkillRecvCdClearMsg);

        RecvShortcutMsg pRecvShortcutMsg = new RecvShortcutMsg();
        m_MsgFac.Add(pRecvShortcutMsg.m_ID.ToString(), pRecvShortcutMsg);

        RecvBuybackGoodsMsg pRecvBuybackGoodsMsg = new RecvBuybackGoodsMsg();
        m_MsgFac.Add(pRecvBuybackGoodsMsg.m_ID.ToString(), pRecvBuybackGoodsMsg);

        RecvChangeMoneyMsg pRecvChangeMoneyMsg = new RecvChangeMoneyMsg();
        m_MsgFac.Add(pRecvChangeMoneyMsg.m_ID.ToString(), pRecvChangeMoneyMsg);

        QueryValidMapListMsg pQueryValidMapListMsg = new QueryValidMapListMsg();
        m_MsgFac.Add(pQueryValidMapListMsg.m_ID.ToString(), pQueryValidMapListMsg);

        RecvValidMapListMsg pRecvValidMapListMsg = new RecvValidMapListMsg();
        m_MsgFac.Add(pRecvValidMapListMsg.m_ID.ToString(), pRecvValidMapListMsg);

        RecvMapGradeInfoMsg pRecvMapGradeInfoMsg = new RecvMapGradeInfoMsg();
        m_MsgFac.Add(pRecvMapGradeInfoMsg.m_ID.ToString(), pRecvMapGradeInfoMsg);


        RecvAddBuff pRecvAddBuffMsg = new RecvAddBuff();
        m_MsgFac.Add(pRecvAddBuffMsg.m_ID.ToString(), pRecvAddBuffMsg);

        SendDelBuffMsg pSendDelBuffMsg = new SendDelBuffMsg();
        m_MsgFac.Add(pSendDelBuffMsg.m_ID.ToString(), pSendDelBuffMsg);

        RecvDelBuffMsg pRecvDelBuffMsg = new RecvDelBuffMsg();
        m_MsgFac.Add(pRecvDelBuffMsg.m_ID.ToString(), pRecvDelBuffMsg);


        RecvUpdateSoulMsg pRecvUpdateSoulMsg = new RecvUpdateSoulMsg();
        m_MsgFac.Add(pRecvUpdateSoulMsg.m_ID.ToString(), pRecvUpdateSoulMsg);
        RecvSPCExpMsg pRecvSPCExpMsg = new RecvSPCExpMsg();
        m_MsgFac.Add(pRecvSPCExpMsg.m_ID.ToString(), pRecvSPCExpMsg);
        SpcGetSoulMsg pSpcGetSoulMsg = new SpcGetSoulMsg();
        m_MsgFac.Add(pSpcGetSoulMsg.m_ID.ToString(), pSpcGetSoulMsg);

        TaskEnterAreaMsg pTaskEnterAreaMsg = new TaskEnterAreaMsg();
        m_MsgFac.Add(pTaskEnterAreaMsg.m_ID.ToString(), pTaskEnterAreaMsg);

        SPCCaijiMsg pSPCCaijiMsg = new SPCCaijiMsg();
        m_MsgFac.Add(pSPCCaijiMsg.m_ID.ToString(), pSPCCaijiMsg);

        SendMeReliveMsg pSendMeReliveMsg = new SendMeReliveMsg();
        m_MsgFac.Add(pSendMeReliveMsg.m_ID.ToString(), pSendMeReliveMsg);
        RecvMeReliveMsg pRecvMeReliveMsg = new RecvMeReliveMsg();
        m_MsgFac.Add(pRecvMeReliveMsg.m_ID.ToString(), pRecvMeReliveMsg);

        SendArrangeOkMsg pSendArrangeOkMsg = new SendArrangeOkMsg();
        m_MsgFac.Add(pSendArrangeOkMsg.m_ID.ToString(), pSendArrangeOkMsg);

        RecvNPCDeleteMsg pPecvNpcDeleteMsg = new RecvNPCDeleteMsg();
        m_MsgFac.Add(pPecvNpcDeleteMsg.m_ID.ToString(), pPecvNpcDeleteMsg);

        SendSeeOtherBuffListMsg pSendSeeOtherBuffListMsg = new SendSeeOtherBuffListMsg();
        m_MsgFac.Add(pSendSeeOtherBuffListMsg.m_ID.ToString(), pSendSeeOtherBuffListMsg);
        RecvSeeOtherBuffListMsg pPecvSeeOtherBuffListMsg = new RecvSeeOtherBuffListMsg();
        m_MsgFac.Add(pPecvSeeOtherBuffListMsg.m_ID.ToString(), pPecvSeeOtherBuffListMsg);

        RecvLoopTaskMsg pRecvLoopTaskMsg = new RecvLoopTaskMsg();
        m_MsgFac.Add(pRecvLoopTaskMsg.m_ID.ToString(), pRecvLoopTaskMsg);

        RecvLoopTaskCountMsg pRecvLoopTaskCountMsg = new RecvLoopTaskCountMsg();
        m_MsgFac.Add(pRecvLoopTaskCountMsg.m_ID.ToString(), pRecvLoopTaskCountMsg);

        RecvLoopTaskStateMsg pRecvLoopTaskStateMsg = new RecvLoopTaskStateMsg();
        m_MsgFac.Add(pRecvLoopTaskStateMsg.m_ID.ToString(), pRecvLoopTaskStateMsg);

        RecvLoopTaskFailMsg pRecvLoopTaskFailMsg = new RecvLoopTaskFailMsg();
        m_MsgFac.Add(pRecvLoopTaskFailMsg.m_ID.ToString(), pRecvLoopTaskFailMsg);

        RecvLoopTaskTimeMsg pRecvLoopTaskTimeMsg = new RecvLoopTaskTimeMsg();
        m_MsgFac.Add(pRecvLoopTaskTimeMsg.m_ID.ToString(), pRecvLoopTaskTimeMsg);
        TaskGiveUpMsg pTaskGiveUpMsg = new TaskGiveUpMsg();
        m_MsgFac.Add(pTaskGiveUpMsg.m_ID.ToString(), pTaskGiveUpMsg);
        RecvAfficheMsg pRecvAfficheMsg = new RecvAfficheMsg();
        m_MsgFac.Add(pRecvAfficheMsg.m_ID.ToString(), pRecvAfficheMsg);
        RecvDynamicAfficheMsg pRecvDynamicAfficheMsg = new RecvDynamicAfficheMsg();
        m_MsgFac.Add(pRecvDynamicAfficheMsg.m_ID.ToString(), pRecvDynamicAfficheMsg);
        SendBuyShopGoodsMsg pSendBuyShopGoodsMsg = new SendBuyShopGoodsMsg();
        m_MsgFac.Add(pSendBuyShopGoodsMsg.m_ID.ToString(), pSendBuyShopGoodsMsg);
        RecvBuyShopGoodsMsg pRecvBuyShopGoodsMsg = new RecvBuyShopGoodsMsg();
        m_MsgFac.Add(pRecvBuyShopGoodsMsg.m_ID.ToString(), pRecvBuyShopGoodsMsg);
        RecvShopGoodsNumMsg pRecvShopGoodsNumMsg = new RecvShopGoodsNumMsg();
        m_MsgFac.Add(pRecvShopGoodsNumMsg.m_ID.ToString(), pRecvShopGoodsNumMsg);
        RecvResetShopPerGoodsMsg pRecvResetShopPerGoodsMsg = new RecvResetShopPerGoodsMsg();
        m_MsgFac.Add(pRecvResetShopPerGoodsMsg.m_ID.ToString(), pRecvResetShopPerGoodsMsg);
        SendShopLimitNumListMsg pSendShopLimitNumListMsg = new SendShopLimitNumListMsg();
        m_MsgFac.Add(pSendShopLimitNumListMsg.m_ID.ToString(), pSendShopLimitNumListMsg);
        RecvShopLimitNumListMsg pRecvShopLimitNumMsg = new RecvShopLimitNumListMsg();
        m_MsgFac.Add(pRecvShopLimitNumMsg.m_ID.ToString(), pRecvShopLimitNumMsg);
        SendShopPerLimitNumListMsg pSendShopPerLimitNumMsg = new SendShopPerLimitNumListMsg();
        m_MsgFac.Add(pSendShopPerLimitNumMsg.m_ID.ToString(), pSendShopPerLimitNumMsg);
        RecvShopPerLimitNumMsg pRecvShopPerLimitNumMsg = new RecvShopPerLimitNumMsg();
        m_MsgFac.Add(pRecvShopPerLimitNumMsg.m_ID.ToString(), pRecvShopPerLimitNumMsg);
        SendCloseShopMsg pSendCloseShopMsg = new SendCloseShopMsg();
        m_MsgFac.Add(pSendCloseShopMsg.m_ID.ToString(), pSendCloseShopMsg);
        RecvNPCStateMsg pRecvNPCStateMsg = new RecvNPCStateMsg();
        m_MsgFac.Add(pRecvNPCStateMsg.m_ID.ToString(), pRecvNPCStateMsg);
        RecvVipLevelUp pRecvVipLevelUp = new RecvVipLevelUp();
        m_MsgFac.Add(pRecvVipLevelUp.m_ID.ToString(), pRecvVipLevelUp);
        RecvGetVipAwardMsg pRecvGetVipAwardMsg = new RecvGetVipAwardMsg();
        m_MsgFac.Add(pRecvGetVipAwardMsg.m_ID.ToString(), pRecvGetVipAwardMsg);
        RecvGetTotalPayAwardMsg pRecvGetTotalPayAwardMsg = new RecvGetTotalPayAwardMsg();
        m_MsgFac.Add(pRecvGetTotalPayAwardMsg.m_ID.ToString(), pRecvGetTotalPayAwardMsg);
        RecvShareItemMsg pRecvShareItemMsg = new RecvShareItemMsg();
        m_MsgFac.Add(pRecvShareItemMsg.m_ID.ToString(), pRecvShareItemMsg);

        // The variable's name differs from the type constructed; the key comes from the
        // RecvCultiRefreshMsg instance's m_ID, and lookups by that ID will reach it.
        NetMsg pRecvCultiCancelMsg = new RecvCultiRefreshMsg();
        m_MsgFac.Add(pRecvCultiCancelMsg.m_ID.ToString(), pRecvCultiCancelMsg);
        RecvCultiTimesMsg pRecvCultiTimesMsg = new RecvCultiTimesMsg();
        m_MsgFac.Add(pRecvCultiTimesMsg.m_ID.ToString(), pRecvCultiTimesMsg);
        RecvCultiPrizeResultMsg pRecvCultiPrizeResultMsg = new RecvCultiPrizeResultMsg();
        m_MsgFac.Add(pRecvCultiPrizeResultMsg.m_ID.ToString(), pRecvCultiPrizeResultMsg);

        CultiBeginMsg pCultiBeginMsg = new CultiBeginMsg();
        m_MsgFac.Add(pCultiBeginMsg.m_ID.ToString(), pCultiBeginMsg);

        RecvCultiStateMsg pRecvCultiStateMsg = new RecvCultiStateMsg();
        m_MsgFac.Add(pRecvCultiStateMsg.m_ID.ToString(), pRecvCultiStateMsg);

        RecvCultiPrizeNoticeMsg pRecvCultiPrizeNoticeMsg = new RecvCultiPrizeNoticeMsg();
        m_MsgFac.Add(pRecvCultiPrizeNoticeMsg.m_ID.ToString(), pRecvCultiPrizeNoticeMsg);

        RecvNM_RECV_SUMM_RIDE pRecvNM_RECV_SUMM_RIDE = new RecvNM_RECV_SUMM_RIDE();
        m_MsgFac.Add(pRecvNM_RECV_SUMM_RIDE.m_ID.ToString(), pRecvNM_RECV_SUMM_RIDE);

        RecvNM_DISSUMM_RIDE pRecvNM_DISSUMM_RIDE = new RecvNM_DISSUMM_RIDE();
        m_MsgFac.Add(pRecvNM_DISSUMM_RIDE.m_ID.ToString(), pRecvNM_DISSUMM_RIDE);

        RecvNM_UPDATE_RIDE pRecvNM_UPDATE_RIDE = new RecvNM_UPDATE_RIDE();
        m_MsgFac.Add(pRecvNM_UPDATE_RIDE.m_ID.ToString(), pRecvNM_UPDATE_RIDE);

        SendEnterLine pSendEnterLine = new SendEnterLine();
        m_MsgFac.Add(pSendEnterLine.m_ID.ToString(), pSendEnterLine);

        RecvEnterLineMsg pRecvEnterLineMsg = new RecvEnterLineMsg();
        m_MsgFac.Add(pRecvEnterLineMsg.m_ID.ToString(), pRecvEnterLineMsg);

        Recv91Msg pRecv91Msg = new Recv91Msg();
        m_MsgFac.Add(pRecv91Msg.m_ID.ToString(), pRecv91Msg);

        OnlineAwardStateMsg pOnlineAwardStateMsg = new OnlineAwardStateMsg();
        m_MsgFac.Add(pOnlineAwardStateMsg.m_ID.ToString(), pOnlineAwardStateMsg);

        OnLineAwardResultMsg pOnLineAwardResultMsg = new OnLineAwardResultMsg();
        m_MsgFac.Add(pOnLineAwardResultMsg.m_ID.ToString(), pOnLineAwardResultMsg);


        // A NetMsg-typed variable is used again here; as above, the declared type does not affect
        // the stored entry.
        pNetMsg = new RecvGMSPCPosMsg();
        m_MsgFac.Add(pNetMsg.m_ID.ToString(), pNetMsg);

        RecvNM_REV_WISH_PARTNER pRecvNM_REV_WISH_PARTNER = new RecvNM_REV_WISH_PARTNER();
        m_MsgFac.Add(pRecvNM_REV_WISH_PARTNER.m_ID.ToString(), pRecvNM_REV_WISH_PARTNER);

        RecvNM_UPDATE_WISHGRID pRecvNM_UPDATE_WISHGRID = new RecvNM_UPDATE_WISHGRID();
        m_MsgFac.Add(pRecvNM_UPDATE_WISHGRID.m_ID.ToString(), pRecvNM_UPDATE_WISHGRID);

        RecvMePartnerInfoMsg pRecvMePartnerInfoMsg = new RecvMePartnerInfoMsg();
        m_MsgFac.Add(pRecvMePartnerInfoMsg.m_ID.ToString(), pRecvMePartnerInfoMsg);

        RecvPartnerZhaoMuMsg pRecvPartnerZhaoMuMsg = new RecvPartnerZhaoMuMsg();
        m_MsgFac.Add(pRecvPartnerZhaoMuMsg.m_ID.ToString(), pRecvPartnerZhaoMuMsg);

        RecvPartnerStateMsg pRecvPartnerStateMsg = new RecvPartnerStateMsg();
        m_MsgFac.Add(pRecvPartnerStateMsg.m_ID.ToString(), pRecvPartnerStateMsg);

        RecvPartnerDeleteMsg pRecvPartnerDeleteMsg = new RecvPartnerDeleteMsg();
        m_MsgFac.Add(pRecvPartnerDeleteMsg.m_ID.ToString(), pRecvPartnerDeleteMsg);

        RecvPartnerChangeSoulMsg pRecvPartnerChangeSoulMsg = new RecvPartnerChangeSoulMsg();
        m_MsgFac.Add(pRecvPartnerChangeSoulMsg.m_ID.ToString(), pRecvPartnerChangeSoulMsg);

        RecvSeeOtherMsg pRecvSeeOtherMsg = new RecvSeeOtherMsg();
        m_MsgFac.Add(pRecvSeeOtherMsg.m_ID.ToString(), pRecvSeeOtherMsg);

        RecvSeeOtherDetailMsg pRecvSeeOtherDetailMsg = new RecvSeeOtherDetailMsg();
        m_MsgFac.Add(pRecvSeeOtherDetailMsg.m_ID.ToString(), pRecvSeeOtherDetailMsg);

        RecvPartnerRoleYuanMsg pRecvPartnerRoleYuanMsg = new RecvPartnerRoleYuanMsg();
        m_MsgFac.Add(pRecvPartnerRoleYuanMsg.m_ID.ToString(), pRecvPartnerRoleYuanMsg);

        RecvNM_PARTNER_TRANSMISSIONTRYRESULT pRecvNM_PARTNER_TRANSMISSIONTRYRESULT = new RecvNM_PARTNER_TRANSMISSIONTRYRESULT();
        m_MsgFac.Add(pRecvNM_PARTNER_TRANSMISSIONTRYRESULT.m_ID.ToString(), pRecvNM_PARTNER_TRANSMISSIONTRYRESULT);

        RecvNM_PARTNER_TRANSMISSIONRESULT pRecvNM_PARTNER_TRANSMISSIONRESULT = new RecvNM_PARTNER_TRANSMISSIONRESULT();
        m_MsgFac.Add(pRecvNM_PARTNER_TRANSMISSIONRESULT.m_ID.ToString(), pRecvNM_PARTNER_TRANSMISSIONRESULT);

        RecvChangPartnerExpMsg pRecvChangPartnerExpMsg = new RecvChangPartnerExpMsg();
        m_MsgFac.Add(pRecvChangPartnerExpMsg.m_ID.ToString(), pRecvChangPartnerExpMsg);


        RecvPartnerRage pRecvPartnerRage = new RecvPartnerRage();
        m_MsgFac.Add(pRecvPartnerRage.m_ID.ToString(), pRecvPartnerRage);




        // Billing prototypes go into the separate table, keyed by the int value of a
        // BillingMsgEnum member instead of m_ID. Their m_ID values may therefore overlap game IDs
        // without any conflict.
        NetMsg pSeReNM_CONNECT_BILLING = new SeReNM_CONNECT_BILLING();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_CONNECT_BILLING).ToString(), pSeReNM_CONNECT_BILLING);

        // The key does not come from the prototype, so the entry for each enum member is whichever
        // class is constructed beside it here.
        NetMsg pSeReNM_SERVER_LIST = new SeReNM_SERVER_LIST();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_SERVER_LIST).ToString(), pSeReNM_SERVER_LIST);

        NetMsg pSeReNM_LOGINBilling = new SeReNM_LOGINBilling();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_LOGIN).ToString(), pSeReNM_LOGINBilling);

        NetMsg pSeReNM_REGISTER = new SeReNM_REGISTER();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_REGISTER).ToString(), pSeReNM_REGISTER);

        NetMsg pSeReNM_BL_LOGIN_WITHOUT_ACCOUNT = new SeReNM_BL_LOGIN_WITHOUT_ACCOUNT();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_BL_LOGIN_WITHOUT_ACCOUNT).ToString(), pSeReNM_BL_LOGIN_WITHOUT_ACCOUNT);

        NetMsg pSeReNM_CHACK_DEVICE_BILLING = new SeReNM_CHACK_DEVICE_BILLING();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_CHACK_DEVICE_BILLING).ToString(), pSeReNM_CHACK_DEVICE_BILLING);

        // The key uses NM_CHACK_SERVER_ID while the class is SeReNM_BL_SERVER_ID;
        // GetBillingMsgByID goes by the enum member named in this line.
        NetMsg pSeReNM_BL_SERVER_ID = new SeReNM_BL_SERVER_ID();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_CHACK_SERVER_ID).ToString(), pSeReNM_BL_SERVER_ID);

        // Two enum members with the same int value would throw here, just like any duplicate game
        // key.
        NetMsg pSend_BL_PushNotificationMsg = new Send_BL_PushNotificationMsg();
        m_BillingMsgFac.Add(((int)BillingMsgEnum.NM_PUSH_NOTIFICATION).ToString(), pSend_BL_PushNotificationMsg);

        // Registration returns to the game table, so from here each ID only has to be unique among
        // the m_MsgFac keys.
        RecvNewComerGuidMsg pRecvNewComerGuidMsg = new RecvNewComerGuidMsg();
        m_MsgFac.Add(pRecvNewComerGuidMsg.m_ID.ToString(), pRecvNewComerGuidMsg);

        RecvNM_REFINE_EQUIP_RES pRecvNM_REFINE_EQUIP_RES = new RecvNM_REFINE_EQUIP_RES();
        m_MsgFac.Add(pRecvNM_REFINE_EQUIP_RES.m_ID.ToString(), pRecvNM_REFINE_EQUIP_RES);

        RecvNM_SEND_MAIL pRecvNM_SEND_MAIL = new RecvNM_SEND_MAIL();
        m_MsgFac.Add(pRecvNM_SEND_MAIL.m_ID.ToString(), pRecvNM_SEND_MAIL);

        SeReNM_DELETE_MAIL pSeReNM_DELETE_MAIL = new SeReNM_DELETE_MAIL();
        m_MsgFac.Add(pSeReNM_DELETE_MAIL.m_ID.ToString(), pSeReNM_DELETE_MAIL);

        SendNM_READ_MAIL pSendNM_READ_MAIL = new SendNM_READ_MAIL();
        m_MsgFac.Add(pSendNM_READ_MAIL.m_ID.ToString(), pSendNM_READ_MAIL);

        SendNM_GET_MAIL_FIlES pSendNM_GET_MAIL_FIlES = new SendNM_GET_MAIL_FIlES();
        m_MsgFac.Add(pSendNM_GET_MAIL_FIlES.m_ID.ToString(), pSendNM_GET_MAIL_FIlES);

        RecvNM_DELETE_MAIL_RES pRecvNM_DELETE_MAIL_RES = new RecvNM_DELETE_MAIL_RES();
        m_MsgFac.Add(pRecvNM_DELETE_MAIL_RES.m_ID.ToString(), pRecvNM_DELETE_MAIL_RES);

        RecvNM_GET_MAIL_FILES_RES pRecvNM_GET_MAIL_FILES_RES = new RecvNM_GET_MAIL_FILES_RES();
        m_MsgFac.Add(pRecvNM_GET_MAIL_FILES_RES.m_ID.ToString(), pRecvNM_GET_MAIL_FILES_RES);


        ExchangeMsg pExchangeMsg = new ExchangeMsg();
        m_MsgFac.Add(pExchangeMsg.m_ID.ToString(), pExchangeMsg);

        RecvDanGuardInfoMsg pRecvDanGuardInfoMsg = new RecvDanGuardInfoMsg();
        m_MsgFac.Add(pRecvDanGuardInfoMsg.m_ID.ToString(), pRecvDanGuardInfoMsg);

        RecvDanGuardCycleAwardMsg pRecvDanGuardCycleAwardMsg = new RecvDanGuardCycleAwardMsg();
        m_MsgFac.Add(pRecvDanGuardCycleAwardMsg.m_ID.ToString(), pRecvDanGuardCycleAwardMsg);

        RecvDanGuardNextStageMsg pRecvDanGuardNextStageMsg = new RecvDanGuardNextStageMsg();
        m_MsgFac.Add(pRecvDanGuardNextStageMsg.m_ID.ToString(), pRecvDanGuardNextStageMsg);

        RecvDanGuardSuccessMsg pRecvDanGuardSuccessMsg = new RecvDanGuardSuccessMsg();
        m_MsgFac.Add(pRecvDanGuardSuccessMsg.m_ID.ToString(), pRecvDanGuardSuccessMsg);

        RecvDanGuardStageAwardMsg pRecvDanGuardStageAwardMsg = new RecvDanGuardStageAwardMsg();
        m_MsgFac.Add(pRecvDanGuardStageAwardMsg.m_ID.ToString(), pRecvDanGuardStageAwardMsg);

        SeReDanGuardChallengeMsg pSeReDanGuardChallengeMsg = new SeReDanGuardChallengeMsg();
        m_MsgFac.Add(pSeReDanGuardChallengeMsg.m_ID.ToString(), pSeReDanGuardChallengeMsg);

        RecvDanGuardStateMsg pRecvDanGuardStateMsg = new RecvDanGuardStateMsg();
        m_MsgFac.Add(pRecvDanGuardStateMsg.m_ID.ToString(), pRecvDanGuardStateMsg);

        RecvApplayChallengeMsg pRecvApplayChallengeMsg = new RecvApplayChallengeMsg();
        m_MsgFac.Add(pRecvApplayChallengeMsg.m_ID.ToString(), pRecvApplayChallengeMsg);

        RecvNewChallengeMsg pRecvNewChallengeMsg = new RecvNewChallengeMsg();
        m_MsgFac.Add(pRecvNewChallengeMsg.m_ID.ToString(), pRecvNewChallengeMsg);

        RecvChallengeNoticeMsg pRecvChallengeNoticeMsg = new RecvChallengeNoticeMsg();
        m_MsgFac.Add(pRecvChallengeNoticeMsg.m_ID.ToString(), pRecvChallengeNoticeMsg);

        RecvAcceptChallengeMsg pRecvAcceptChallengeMsg = new RecvAcceptChallengeMsg();
        m_MsgFac.Add(pRecvAcceptChallengeMsg.m_ID.ToString(), pRecvAcceptChallengeMsg);

        RecvChallengeOverMsg pRecvChallengeOverMsg = new RecvChallengeOverMsg();
        m_MsgFac.Add(pRecvChallengeOverMsg.m_ID.ToString(), pRecvChallengeOverMsg);
        RecvChallengeQuitMsg pRecvChallengeQuitMsg = new RecvChallengeQuitMsg();
        m_MsgFac.Add(pRecvChallengeQuitMsg.m_ID.ToString(), pRecvChallengeQuitMsg);

        SeReZazenBeginMsg pSeReZazenBeginMsg = new SeReZazenBeginMsg();
        m_MsgFac.Add(pSeReZazenBeginMsg.m_ID.ToString(), pSeReZazenBeginMsg);

        RecvZazenPlayerListMsg pRecvZazenPlayerListMsg = new RecvZazenPlayerListMsg();
        m_MsgFac.Add(pRecvZazenPlayerListMsg.m_ID.ToString(), pRecvZazenPlayerListMsg);

        RecvPartnerWhoKillWhoMsg pRecvPartnerWhoKillWhoMsg = new RecvPartnerWhoKillWhoMsg();
        m_MsgFac.Add(pRecvPartnerWhoKillWhoMsg.m_ID.ToString(), pRecvPartnerWhoKillWhoMsg);

        RecvSYS_POWERRANKINGMsg pRecvSYS_POWERRANKINGMsg = new RecvSYS_POWERRANKINGMsg();
        m_MsgFac.Add(pRecvSYS_POWERRANKINGMsg.m_ID.ToString(), pRecvSYS_POWERRANKINGMsg);

        RecvSYS_PARTNERRANKINGMsg pRecvSYS_PARTNERRANKINGMsg = new RecvSYS_PARTNERRANKINGMsg();
        m_MsgFac.Add(pRecvSYS_PARTNERRANKINGMsg.m_ID.ToString(), pRecvSYS_PARTNERRANKINGMsg);

        RecvSYS_WEALTHRANKINGMsg pRecvSYS_WEALTHRANKINGMsg = new RecvSYS_WEALTHRANKINGMsg();
        m_MsgFac.Add(pRecvSYS_WEALTHRANKINGMsg.m_ID.ToString(), pRecvSYS_WEALTHRANKINGMsg);

        RecvNM_SYS_RANKGETAWARDRESMsg pRecvNM_SYS_RANKGETAWARDRESMsg = new RecvNM_SYS_RANKGETAWARDRESMsg();
        m_MsgFac.Add(pRecvNM_SYS_RANKGETAWARDRESMsg.m_ID.ToString(), pRecvNM_SYS_RANKGETAWARDRESMsg);

        RecvNM_SPC_YUANCOUNTMsg pRecvNM_SPC_YUANCOUNTMsg = new RecvNM_SPC_YUANCOUNTMsg();
        m_MsgFac.Add(pRecvNM_SPC_YUANCOUNTMsg.m_ID.ToString(), pRecvNM_SPC_YUANCOUNTMsg);


        RecvNM_NPC_ISONFIRE pRecvNM_NPC_ISONFIRE = new RecvNM_NPC_ISONFIRE();
        m_MsgFac.Add(pRecvNM_NPC_ISONFIRE.m_ID.ToString(), pRecvNM_NPC_ISONFIRE);

        RecvNM_BILLBOARD_TRYGETMPCINFORESMsg pRecvNM_BILLBOARD_TRYGETMPCINFORESMsg = new RecvNM_BILLBOARD_TRYGETMPCINFORESMsg();
        m_MsgFac.Add(pRecvNM_BILLBOARD_TRYGETMPCINFORESMsg.m_ID.ToString(), pRecvNM_BILLBOARD_TRYGETMPCINFORESMsg);

        RecvNM_CONTINUOUS_LOGIN_INFOMsg pRecvNM_CONTINUOUS_LOGIN_INFOMsg = new RecvNM_CONTINUOUS_LOGIN_INFOMsg();
        m_MsgFac.Add(pRecvNM_CONTINUOUS_LOGIN_INFOMsg.m_ID.ToString(), pRecvNM_CONTINUOUS_LOGIN_INFOMsg);

        SendNM_SPC_SIGN_INMsg pSendNM_SPC_SIGN_INMsg = new SendNM_SPC_SIGN_INMsg();
        m_MsgFac.Add(pSendNM_SPC_SIGN_INMsg.m_ID.ToString(), pSendNM_SPC_SIGN_INMsg);

        RecvNM_SPC_SIGN_IN_RESMsg pRecvNM_SPC_SIGN_IN_RESMsg = new RecvNM_SPC_SIGN_IN_RESMsg();
        m_MsgFac.Add(pRecvNM_SPC_SIGN_IN_RESMsg.m_ID.ToString(), pRecvNM_SPC_SIGN_IN_RESMsg);

        RecvNM_GET_CONTINUOUS_REWARD_RESMsg pRecvNM_GET_CONTINUOUS_REWARD_RESMsg = new RecvNM_GET_CONTINUOUS_REWARD_RESMsg();
        m_MsgFac.Add(pRecvNM_GET_CONTINUOUS_REWARD_RESMsg.m_ID.ToString(), pRecvNM_GET_CONTINUOUS_REWARD_RESMsg);

        NM_SPC_PURCHASEMsg pRecvNM_SPC_PURCHASEMsg = new NM_SPC_PURCHASEMsg();
        m_MsgFac.Add(pRecvNM_SPC_PURCHASEMsg.m_ID.ToString(), pRecvNM_SPC_PURCHASEMsg);

        RecvChallengeEnterCDMsg pRecvChallengeEnterCDMsg = new RecvChallengeEnterCDMsg();
        m_MsgFac.Add(pRecvChallengeEnterCDMsg.m_ID.ToString(), pRecvChallengeEnterCDMsg);

        NM_SPC_COUNTMsg pRecvNM_SPC_COUNTMsg = new NM_SPC_COUNTMsg();
        m_MsgFac.Add(pRecvNM_SPC_COUNTMsg.m_ID.ToString(), pRecvNM_SPC_COUNTMsg);

        RecvYunYingInfoMsg pRecvYunYingInfoMsg = new RecvYunYingInfoMsg();
        m_MsgFac.Add(pRecvYunYingInfoMsg.m_ID.ToString(), pRecvYunYingInfoMsg);

        RecvYunYingAwardMsg pRecvYunYingAwardMsg = new RecvYunYingAwardMsg();
        m_MsgFac.Add(pRecvYunYingAwardMsg.m_ID.ToString(), pRecvYunYingAwardMsg);
        RecvYunYingStateMsg pRecvYunYingStateMsg = new RecvYunYingStateMsg();
        m_MsgFac.Add(pRecvYunYingStateMsg.m_ID.ToString(), pRecvYunYingStateMsg);

        RecvKuaiSuWanChengMsg pRecvKuaiSuWanChengMsg = new RecvKuaiSuWanChengMsg();
        m_MsgFac.Add(pRecvKuaiSuWanChengMsg.m_ID.ToString(), pRecvKuaiSuWanChengMsg);

        RecvNM_SPC_BREAKTHROUGHRES pRecvNM_SPC_BREAKTHROUGHRES = new RecvNM_SPC_BREAKTHROUGHRES();
        m_MsgFac.Add(pRecvNM_SPC_BREAKTHROUGHRES.m_ID.ToString(), pRecvNM_SPC_BREAKTHROUGHRES);

        RecvNM_SPC_CHANGEPOTENTIAL pRecvNM_SPC_CHANGEPOTENTIAL = new RecvNM_SPC_CHANGEPOTENTIAL();
        m_MsgFac.Add(pRecvNM_SPC_CHANGEPOTENTIAL.m_ID.ToString(), pRecvNM_SPC_CHANGEPOTENTIAL);

        RecvNM_SPC_NEWTRAINTRYRES pRecvNM_SPC_NEWTRAINTRYRES = new RecvNM_SPC_NEWTRAINTRYRES();
        m_MsgFac.Add(pRecvNM_SPC_NEWTRAINTRYRES.m_ID.ToString(), pRecvNM_SPC_NEWTRAINTRYRES);

        RecvNM_SPC_NEWTRAINSAVERES pRecvNM_SPC_NEWTRAINSAVERES = new RecvNM_SPC_NEWTRAINSAVERES();
        m_MsgFac.Add(pRecvNM_SPC_NEWTRAINSAVERES.m_ID.ToString(), pRecvNM_SPC_NEWTRAINSAVERES);

        SendActivePartnerSkillMsg pSendActivePartnerSkillMsg = new SendActivePartnerSkillMsg();
        m_MsgFac.Add(pSendActivePartnerSkillMsg.m_ID.ToString(), pSendActivePartnerSkillMsg);

        RecvPartnerActiveEquipMsg  pRecvPartnerActiveEquipMsg= new RecvPartnerActiveEquipMsg();
        m_MsgFac.Add(pRecvPartnerActiveEquipMsg.m_ID.ToString(), pRecvPartnerActiveEquipMsg);

        RecvSkyEnterTimeMsg pRecvSkyEnterTimeMsg = new RecvSkyEnterTimeMsg();
        m_MsgFac.Add(pRecvSkyEnterTimeMsg.m_ID.ToString(), pRecvSkyEnterTimeMsg);

        RecvSkyEnterResultMsg pRecvSkyEnterResultMsg = new RecvSkyEnterResultMsg();
        m_MsgFac.Add(pRecvSkyEnterResultMsg.m_ID.ToString(), pRecvSkyEnterResultMsg);

        RecvSkyExchangeItemResultMsg pRecvSkyExchangeItemResultMsg = new RecvSkyExchangeItemResultMsg();
        m_MsgFac.Add(pRecvSkyExchangeItemResultMsg.m_ID.ToString(), pRecvSkyExchangeItemResultMsg);

        RecvSkyTaskCountMsg pRecvSkyTaskCountMsg = new RecvSkyTaskCountMsg();
        m_MsgFac.Add(pRecvSkyTaskCountMsg.m_ID.ToString(), pRecvSkyTaskCountMsg);

        RecvSkyTaskResultMsg pRecvSkyTaskResultMsg = new RecvSkyTaskResultMsg();
        m_MsgFac.Add(pRecvSkyTaskResultMsg.m_ID.ToString(), pRecvSkyTaskResultMsg);

        RecvHellJoinHuoDongMsg recvHellJoinHuoDongMsg = new RecvHellJoinHuoDongMsg();
        m_MsgFac.Add(recvHellJoinHuoDongMsg.m_ID.ToString(), recvHellJoinHuoDongMsg);

        RecvHellHuoDongTimeMsg recvHellHuoDongTimeMsg = new RecvHellHuoDongTimeMsg();
        m_MsgFac.Add(recvHellHuoDongTimeMsg.m_ID.ToString(), recvHellHuoDongTimeMsg);

        RecvHellHuoDongInfoMsg recvHellHuoDongInfoMsg = new RecvHellHuoDongInfoMsg();
        m_MsgFac.Add(recvHellHuoDongInfoMsg.m_ID.ToString(), recvHellHuoDongInfoMsg);

        RecvHellSkillBossMsg recvHellSkillBossMsg = new RecvHellSkillBossMsg();
        m_MsgFac.Add(recvHellSkillBossMsg.m_ID.ToString(), recvHellSkillBossMsg);

        RecvHellOverMsg recvHellOverMsg = new RecvHellOverMsg();
        m_MsgFac.Add(recvHellOverMsg.m_ID.ToString(), recvHellOverMsg);

        RecvNM_SYS_OFFLINE_BATTLERANKMsg recvNM_SYS_OFFLINE_BATTLERANKMsg = new RecvNM_SYS_OFFLINE_BATTLERANKMsg();
        m_MsgFac.Add(recvNM_SYS_OFFLINE_BATTLERANKMsg.m_ID.ToString(), recvNM_SYS_OFFLINE_BATTLERANKMsg);


        // A declaration that spans two lines behaves the same way; the key is still read from the
        // finished instance.
        RecvNM_APPLY_CHALLENGEOFFLINERES recvNM_APPLY_CHALLENGEOFFLINERES =
            new RecvNM_APPLY_CHALLENGEOFFLINERES();
        m_MsgFac.Add(recvNM_APPLY_CHALLENGEOFFLINERES.m_ID.ToString(), recvNM_APPLY_CHALLENGEOFFLINERES);

        RecvAthleticModelDataMsg recvAthleticModelDataMsg = new RecvAthleticModelDataMsg();
        m_MsgFac.Add(recvAthleticModelDataMsg.m_ID.ToString(), recvAthleticModelDataMsg);

        RecvAthleticRemainTime recvAthleticRemainTime = new RecvAthleticRemainTime();
        m_MsgFac.Add(recvAthleticRemainTime.m_ID.ToString(), recvAthleticRemainTime);

        RecvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg recvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg =
            new RecvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg();
        m_MsgFac.Add(recvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg.m_ID.ToString(),
            recvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg);
        RecvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg recvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg =
            new RecvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg();
        m_MsgFac.Add(recvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg.m_ID.ToString(),
            recvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg);

        RecvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg recvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg =
            new RecvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg();
        m_MsgFac.Add(recvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg.m_ID.ToString(),
            recvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg);

        RecvNM_SPC_ZAZENOFFLINEAWARDMsg recvNM_SPC_ZAZENOFFLINEAWARDMsg = new
            RecvNM_SPC_ZAZENOFFLINEAWARDMsg();
        m_MsgFac.Add(recvNM_SPC_ZAZENOFFLINEAWARDMsg.m_ID.ToString(),
            recvNM_SPC_ZAZENOFFLINEAWARDMsg);

        RecvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg recvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg = new
            RecvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg();
        m_MsgFac.Add(recvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg.m_ID.ToString(),
            recvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg);

        BubbleMsg pBubbleMsg = new BubbleMsg();
        m_MsgFac.Add(pBubbleMsg.m_ID.ToString(), pBubbleMsg);

        RecvAnnouncementMsg pRecvAnnouncementMsg = new RecvAnnouncementMsg();
        m_MsgFac.Add(pRecvAnnouncementMsg.m_ID.ToString(), pRecvAnnouncementMsg);

        // The local variable has the same name as its type; m_ID is read from the instance, not
        // from the type.
        SeReNM_CL_CHECK_TOKEN SeReNM_CL_CHECK_TOKEN = new SeReNM_CL_CHECK_TOKEN();
        m_MsgFac.Add(SeReNM_CL_CHECK_TOKEN.m_ID.ToString(), SeReNM_CL_CHECK_TOKEN);

        SeReAddBatiBuff pAddBatiBuff = new SeReAddBatiBuff();
        m_MsgFac.Add(pAddBatiBuff.m_ID.ToString(), pAddBatiBuff);

        SendRecvDanSkipLevelMsg recvDanSkipLevelMsg = new SendRecvDanSkipLevelMsg();
        m_MsgFac.Add(recvDanSkipLevelMsg.m_ID.ToString(), recvDanSkipLevelMsg);

        RecvPointsMsg recvPoints = new RecvPointsMsg();
        m_MsgFac.Add(recvPoints.m_ID.ToString(), recvPoints);

        RecvChangeNameMsg recvChangeNameMsg = new RecvChangeNameMsg();
        m_MsgFac.Add(recvChangeNameMsg.m_ID.ToString(), recvChangeNameMsg);

        //rank
        SeRecvNM_HELL_TIME_INFOMsg seRecvNM_HELL_TIME_INFOMsg = new SeRecvNM_HELL_TIME_INFOMsg();
        m_MsgFac.Add(seRecvNM_HELL_TIME_INFOMsg.m_ID.ToString(),seRecvNM_HELL_TIME_INFOMsg );

        SeRecvNM_GET_HELL_RANKING_REWARD seRecvNM_GET_HELL_RANKING_REWARD = new SeRecvNM_GET_HELL_RANKING_REWARD();
        m_MsgFac.Add(seRecvNM_GET_HELL_RANKING_REWARD.m_ID.ToString(),seRecvNM_GET_HELL_RANKING_REWARD );

        RecvLHSLRollItemInfoMsg recvNM_LHSL_ROLLITEM_INFO = new RecvLHSLRollItemInfoMsg();
        m_MsgFac.Add(recvNM_LHSL_ROLLITEM_INFO.m_ID.ToString(),recvNM_LHSL_ROLLITEM_INFO);

        RecvLHSLReliveTimesMsg recvLHSLReliveTimesMsg = new RecvLHSLReliveTimesMsg();
        m_MsgFac.Add(recvLHSLReliveTimesMsg.m_ID.ToString(),recvLHSLReliveTimesMsg);

        RecvLHSLWhoGotItemMsg recvLHSLWhoGotItemMsg = new RecvLHSLWhoGotItemMsg();
        m_MsgFac.Add(recvLHSLWhoGotItemMsg.m_ID.ToString(),recvLHSLWhoGotItemMsg);

        RecvLHSLReliveResultMsg recvLHSLReliveResultMsg = new RecvLHSLReliveResultMsg();
        m_MsgFac.Add(recvLHSLReliveResultMsg.m_ID.ToString(),recvLHSLReliveResultMsg);

        RecvLHSLMapListInfoMsg recvLHSLMapListInfoMsg = new RecvLHSLMapListInfoMsg();
        m_MsgFac.Add(recvLHSLMapListInfoMsg.m_ID.ToString(),recvLHSLMapListInfoMsg);

        RecvLHSLMapStateMsg recvLHSLMapStateMsg = new RecvLHSLMapStateMsg();
        m_MsgFac.Add(recvLHSLMapStateMsg.m_ID.ToString(),recvLHSLMapStateMsg);

        RecvLHSLRollItemResMsg recvLHSLRollItemResMsg = new RecvLHSLRollItemResMsg();
        m_MsgFac.Add(recvLHSLRollItemResMsg.m_ID.ToString(),recvLHSLRollItemResMsg);

        RecvLHSLEnterMapResMsg recvLHSLEnterMapResMsg = new RecvLHSLEnterMapResMsg();
        m_MsgFac.Add(recvLHSLEnterMapResMsg.m_ID.ToString(),recvLHSLEnterMapResMsg);

        RecvLHSLKickedMsg recvLHSLKickedMsg = new RecvLHSLKickedMsg();
        m_MsgFac.Add(recvLHSLKickedMsg.m_ID.ToString(),recvLHSLKickedMsg);

        RecvLHSLInstanceStateMsg recvLHSLInstanceStateMsg = new RecvLHSLInstanceStateMsg();
        m_MsgFac.Add(recvLHSLInstanceStateMsg.m_ID.ToString(),recvLHSLInstanceStateMsg);

        RecvSpcStrenghMsg pRecvSpcStrenghMsg = new RecvSpcStrenghMsg();
        m_MsgFac.Add(pRecvSpcStrenghMsg.m_ID.ToString(), pRecvSpcStrenghMsg);

        SeReLHSLBeginFightMsg seReLHSLBeginFightMsg = new SeReLHSLBeginFightMsg();
        m_MsgFac.Add(seReLHSLBeginFightMsg.m_ID.ToString(),seReLHSLBeginFightMsg);

        SeReLHSLInviteInfoMsg seReLHSLInviteInfoMsg = new SeReLHSLInviteInfoMsg();
        m_MsgFac.Add(seReLHSLInviteInfoMsg.m_ID.ToString(),seReLHSLInviteInfoMsg);

        RecvLHSLInviteResultMsg recvLHSLInviteResultMsg = new RecvLHSLInviteResultMsg();
        m_MsgFac.Add(recvLHSLInviteResultMsg.m_ID.ToString(),recvLHSLInviteResultMsg);

        RecvLHSLInviteSuccessMsg recvLHSLInviteSuccessMsg = new RecvLHSLInviteSuccessMsg();
        m_MsgFac.Add(recvLHSLInviteSuccessMsg.m_ID.ToString(),recvLHSLInviteSuccessMsg);

        RecvAfficheNewMsg recvAfficheNewMsg = new RecvAfficheNewMsg();
        m_MsgFac.Add(recvAfficheNewMsg.m_ID.ToString(),recvAfficheNewMsg);

        /***************翎翅相关********************/
        RecvWingDanOutputMsg recvWingDanOutputMsg = new RecvWingDanOutputMsg();
        m_MsgFac.Add(recvWingDanOutputMsg.m_ID.ToString(), recvWingDanOutputMsg);

        RecvWingLevelUpMsg recvWingLevelUpMsg = new RecvWingLevelUpMsg();
        m_MsgFac.Add(recvWingLevelUpMsg.m_ID.ToString(),recvWingLevelUpMsg);

        RecvWingLoginPushMsg recvWingLoginPushMsg = new RecvWingLoginPushMsg();
        m_MsgFac.Add(recvWingLoginPushMsg.m_ID.ToString(),recvWingLoginPushMsg);

        RecvWingRankUpMsg recvWingRankUpMsg = new RecvWingRankUpMsg();
        m_MsgFac.Add(recvWingRankUpMsg.m_ID.ToString(),recvWingRankUpMsg);

        RecvWingYuHuaMsg recvWingYuHuaMsg = new RecvWingYuHuaMsg();
        m_MsgFac.Add(recvWingYuHuaMsg.m_ID.ToString(),recvWingYuHuaMsg);
        /***************翎翅相关********************/

        /***************法宝相关********************/
        HuFaMsg huFaMsg = new HuFaMsg();
        m_MsgFac.Add(huFaMsg.m_ID.ToString(), huFaMsg);

        GetFaBaoListMsg getFaBaoListMsg = new GetFaBaoListMsg();
        m_MsgFac.Add(getFaBaoListMsg.m_ID.ToString(),getFaBaoListMsg);

        LevelUpFaBaoMsg levelUpFaBaoMsg = new LevelUpFaBaoMsg();
        m_MsgFac.Add(levelUpFaBaoMsg.m_ID.ToString(),levelUpFaBaoMsg);

        OpenFaBaoMsg openFaBaoMsg = new OpenFaBaoMsg();
        m_MsgFac.Add(openFaBaoMsg.m_ID.ToString(),openFaBaoMsg);

        RecvClearFaBaoLuckValueMsg recvClearFaBaoLuckValueMsg = new RecvClearFaBaoLuckValueMsg();
        m_MsgFac.Add(recvClearFaBaoLuckValueMsg.m_ID.ToString(),recvClearFaBaoLuckValueMsg);

        // This type sits in the block marked for 法宝 but goes into the same table as everything
        // else; the grouping has no effect on lookup.
        RecvWingSkillRangeMsg recvWingSkillRangeMsgg = new RecvWingSkillRangeMsg();
        m_MsgFac.Add(recvWingSkillRangeMsgg.m_ID.ToString(),recvWingSkillRangeMsgg);
        /***************法宝相关********************/

        RecvActivityOpenTitleMsg recvActivityOpenTitleMsg = new RecvActivityOpenTitleMsg();
        m_MsgFac.Add(recvActivityOpenTitleMsg.m_ID.ToString(),recvActivityOpenTitleMsg);

        RecvLeiJiLoginGetAwardMsg recvLeiJiLoginGetAwardMsg = new RecvLeiJiLoginGetAwardMsg();
        m_MsgFac.Add(recvLeiJiLoginGetAwardMsg.m_ID.ToString(),recvLeiJiLoginGetAwardMsg);

        RecvLeiJiLoginPushMsg recvLeiJiLoginPushMsg = new RecvLeiJiLoginPushMsg();
        m_MsgFac.Add(recvLeiJiLoginPushMsg.m_ID.ToString(),recvLeiJiLoginPushMsg);

        RevSERIESLOGINAWARDSTATE revSERIESLOGINAWARDSTATE = new RevSERIESLOGINAWARDSTATE();
        m_MsgFac.Add(revSERIESLOGINAWARDSTATE.m_ID.ToString(),revSERIESLOGINAWARDSTATE);

        RevSERIESLOGINCONDITIONSTATE revSERIESLOGINCONDITIONSTATE = new RevSERIESLOGINCONDITIONSTATE();
        m_MsgFac.Add(revSERIESLOGINCONDITIONSTATE.m_ID.ToString(),revSERIESLOGINCONDITIONSTATE);

        RevSERIESLOGINDAYS revSERIESLOGINDAYS = new RevSERIESLOGINDAYS();
        m_MsgFac.Add(revSERIESLOGINDAYS.m_ID.ToString(),revSERIESLOGINDAYS);

        RevGETSERIESLOGINAWARDRES revGETSERIESLOGINAWARDRES = new RevGETSERIESLOGINAWARDRES();
        m_MsgFac.Add(revGETSERIESLOGINAWARDRES.m_ID.ToString(),revGETSERIESLOGINAWARDRES);

        RecvNM_ACTIVITY_GUARDWARTIMERMsg recvNM_ACTIVITY_GUARDWARTIMERMsg = new RecvNM_ACTIVITY_GUARDWARTIMERMsg();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARTIMERMsg.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARTIMERMsg);

        RecvNM_ACTIVITY_ENTERGUARDWARRES recvNM_ACTIVITY_ENTERGUARDWARRES = new RecvNM_ACTIVITY_ENTERGUARDWARRES();
        m_MsgFac.Add(recvNM_ACTIVITY_ENTERGUARDWARRES.m_ID.ToString(),recvNM_ACTIVITY_ENTERGUARDWARRES);

        RecvNM_ACTIVITY_GUARDWARRANKINGTOPTEN recvNM_ACTIVITY_GUARDWARRANKINGTOPTEN = new RecvNM_ACTIVITY_GUARDWARRANKINGTOPTEN();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARRANKINGTOPTEN.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARRANKINGTOPTEN);

        RecvNM_ACTIVITY_GUARDWARSCORECHANGE recvNM_ACTIVITY_GUARDWARSCORECHANGE = new RecvNM_ACTIVITY_GUARDWARSCORECHANGE();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARSCORECHANGE.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARSCORECHANGE);

        RecvNM_ACTIVITY_GUARDWARINSTANCESTATE recvNM_ACTIVITY_GUARDWARINSTANCESTATE = new RecvNM_ACTIVITY_GUARDWARINSTANCESTATE();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARINSTANCESTATE.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARINSTANCESTATE);

        RecvNM_ACTIVITY_GUARDWARMONSTERCOUNT recvNM_ACTIVITY_GUARDWARMONSTERCOUNT = new RecvNM_ACTIVITY_GUARDWARMONSTERCOUNT();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARMONSTERCOUNT.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARMONSTERCOUNT);

        RecvNM_ACTIVITY_GUARDWARAWARDRES recvNM_ACTIVITY_GUARDWARAWARDRES = new RecvNM_ACTIVITY_GUARDWARAWARDRES();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARAWARDRES.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARAWARDRES);

        RecvNM_ACTIVITY_SPCGUARDWARDATA recvNM_ACTIVITY_SPCGUARDWARDATA = new RecvNM_ACTIVITY_SPCGUARDWARDATA();
        m_MsgFac.Add(recvNM_ACTIVITY_SPCGUARDWARDATA.m_ID.ToString(),recvNM_ACTIVITY_SPCGUARDWARDATA);

        RecvNM_ACTIVITY_RESETGUARDWARTIMERMsg recvNM_ACTIVITY_RESETGUARDWARTIMERMsg = new RecvNM_ACTIVITY_RESETGUARDWARTIMERMsg();
        m_MsgFac.Add(recvNM_ACTIVITY_RESETGUARDWARTIMERMsg.m_ID.ToString(),recvNM_ACTIVITY_RESETGUARDWARTIMERMsg);

        RecvNM_ACTIVITY_GUARDWARSTATECHANGED recvNM_ACTIVITY_GUARDWARSTATECHANGED = new RecvNM_ACTIVITY_GUARDWARSTATECHANGED();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARSTATECHANGED.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARSTATECHANGED);

        RecvNewWanFaFlagMsg recvNewWanFaFlagMsg = new RecvNewWanFaFlagMsg();
        m_MsgFac.Add(recvNewWanFaFlagMsg.m_ID.ToString(),recvNewWanFaFlagMsg);

        RecvNM_ACTIVITY_GUARDWARFINISHEDMsg recvNM_ACTIVITY_GUARDWARFINISHEDMsg = new RecvNM_ACTIVITY_GUARDWARFINISHEDMsg();
        m_MsgFac.Add(recvNM_ACTIVITY_GUARDWARFINISHEDMsg.m_ID.ToString(),recvNM_ACTIVITY_GUARDWARFINISHEDMsg);

        FaBaoComposeMsg faBaoComposeMsg = new FaBaoComposeMsg();
        m_MsgFac.Add(faBaoComposeMsg.m_ID.ToString(),faBaoComposeMsg);

        // Prototypes whose names begin with SeRe are registered once, under a single m_ID key,
        // like the rest.
        SeReDanGuardBuffMsg seReDanGuardBuff = new SeReDanGuardBuffMsg();
        m_MsgFac.Add(seReDanGuardBuff.m_ID.ToString(),seReDanGuardBuff);

        SeReDanGuardSweepMsg seReDanGuardSweepMsg = new SeReDanGuardSweepMsg();
        m_MsgFac.Add(seReDanGuardSweepMsg.m_ID.ToString(),seReDanGuardSweepMsg);

        SeReDanGuardFinishSweepMsg seReDanGuardFinishSweepMsg = new SeReDanGuardFinishSweepMsg();
        m_MsgFac.Add(seReDanGuardFinishSweepMsg.m_ID.ToString(),seReDanGuardFinishSweepMsg);

        RecvDanGuardSweepInfoMsg recvDanGuardSweepInfoMsg = new RecvDanGuardSweepInfoMsg();
        m_MsgFac.Add(recvDanGuardSweepInfoMsg.m_ID.ToString(),recvDanGuardSweepInfoMsg);

        SeReDanGuardSweepAwardMsg seReDanGuardSweepAwardMsg = new SeReDanGuardSweepAwardMsg();
        m_MsgFac.Add(seReDanGuardSweepAwardMsg.m_ID.ToString(),seReDanGuardSweepAwardMsg);
        
        SeRecvNM_HELL_RANKING_INFO_ALLMsg seRecvNM_HELL_RANKING_INFO_ALLMsg = new SeRecvNM_HELL_RANKING_INFO_ALLMsg();
        m_MsgFac.Add(seRecvNM_HELL_RANKING_INFO_ALLMsg.m_ID.ToString(),seRecvNM_HELL_RANKING_INFO_ALLMsg);

        RecvNM_UPDATE_HELL_RANKINGMsg recvNM_UPDATE_HELL_RANKINGMsg = new RecvNM_UPDATE_HELL_RANKINGMsg();
        m_MsgFac.Add(recvNM_UPDATE_HELL_RANKINGMsg.m_ID.ToString(),recvNM_UPDATE_HELL_RANKINGMsg);

        RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg recvNM_PLAYER_SEAMARKETACTIVITYINFOMsg = new RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg();
        m_MsgFac.Add(recvNM_PLAYER_SEAMARKETACTIVITYINFOMsg.m_ID.ToString(),recvNM_PLAYER_SEAMARKETACTIVITYINFOMsg);

        RecvNM_PLAYER_SEAMARKETACTIVITYSTATE recvNM_PLAYER_SEAMARKETACTIVITYSTATE = new RecvNM_PLAYER_SEAMARKETACTIVITYSTATE();
        m_MsgFac.Add(recvNM_PLAYER_SEAMARKETACTIVITYSTATE.m_ID.ToString(),recvNM_PLAYER_SEAMARKETACTIVITYSTATE);

        SeRecvNM_ASKBUY_SEAMARKETACTIVITY seRecvNM_ASKBUY_SEAMARKETACTIVITY = new SeRecvNM_ASKBUY_SEAMARKETACTIVITY();
        m_MsgFac.Add(seRecvNM_ASKBUY_SEAMARKETACTIVITY.m_ID.ToString(),seRecvNM_ASKBUY_SEAMARKETACTIVITY);

        RecvLingQiMsg recvLingQiMsg = new RecvLingQiMsg();
        m_MsgFac.Add(recvLingQiMsg.m_ID.ToString(),recvLingQiMsg);

        RecvSinglgWishMsg recvSinglgWishMsg = new RecvSinglgWishMsg();
        m_MsgFac.Add(recvSinglgWishMsg.m_ID.ToString(),recvSinglgWishMsg);

        RecvTenWishRemainTimeMsg recvTenWishRemainTimeMsg = new RecvTenWishRemainTimeMsg();
        m_MsgFac.Add(recvTenWishRemainTimeMsg.m_ID.ToString(), recvTenWishRemainTimeMsg);

        RecvWishPartnerMsg recvWishPartnerMsg = new RecvWishPartnerMsg();
        m_MsgFac.Add(recvWishPartnerMsg.m_ID.ToString(), recvWishPartnerMsg);

        RecvHelpfulPartnerInfoMsg recvHelpfulPartnerInfoMsg = new RecvHelpfulPartnerInfoMsg();
        m_MsgFac.Add(recvHelpfulPartnerInfoMsg.m_ID.ToString(), recvHelpfulPartnerInfoMsg);

        RecvHelpfulPartnerListMsg recvHelpfulPartnerListMsg = new RecvHelpfulPartnerListMsg();
        m_MsgFac.Add(recvHelpfulPartnerListMsg.m_ID.ToString(),recvHelpfulPartnerListMsg);

        RecvHelpfulPartnerChooseResMsg recvHelpfulPartnerChooseResMsg = new RecvHelpfulPartnerChooseResMsg();
        // Last game prototype. A new message type is added by appending a pair like this one, with
        // an m_ID that no earlier entry uses.
        m_MsgFac.Add(recvHelpfulPartnerChooseResMsg.m_ID.ToString(),recvHelpfulPartnerChooseResMsg);
    }

    /// <summary>
    /// Virtual hook with an empty body in the base; nothing in this class calls it, so the caller
    /// decides when it runs.
    /// </summary>
    public virtual void ContinueMsg()
    {

    }

}
